/*
 * Lists system notification messages in a grid that shows only as many rows as fit on screen,
 * backed by one in-memory list. The constructor builds the grid and scroll bar, loads past
 * notifications from NotificationManager.Current.ListDataList, and then subscribes to
 * NotificationManager.NotifyIncomeFirst, so each record gets a sequential Id in arrival order.
 * Scrolling never moves grid rows: the scroll bar, keys and mouse wheel change L_Manger, its value
 * becomes FirstIndex, and ShowDataToView rewrites the fixed DataTable rows from that offset.
 * Selecting a row finds the record by the Id text in its ID cell and shows the record's data as
 * JSON. Dispose detaches the static event handler.
 */
using Privotec.Core.Protocols;
using Privotec.Sdk;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 系统通知消息监控页
    /// 打开页面时加载已产生的历史推送消息，并持续捕获新的推送消息。
    /// </summary>
    public partial class NotificationCapturePage : Border, IDisposable
    {
        /// <summary>
        /// Shared Id counter; Interlocked.Increment returns the new value, so the first record gets
        /// Id 1.
        /// </summary>
        private int _modelId = 0;
        /// <summary>
        /// 当前Page显示的第一条数据的序号
        /// </summary>
        private int _FirstIndex = 0;
        /// <summary>
        /// Number of whole rows that fit in the grid, set in the SizeChanged handler; it stays 0
        /// until the first layout.
        /// </summary>
        private int ViewRowCount;

        /// <summary>
        /// The setter clamps to the range 0 to Count - ViewRowCount and redraws. With 100 records
        /// and 20 rows, 95 becomes 80; with 5 records and 20 rows, Min gives -15 and Max then gives
        /// 0.
        /// </summary>
        private int FirstIndex
        {
            get { return this._FirstIndex; }
            set
            {
                lock (this._sync)
                {
                    var packs = this._allListModel;
                    this._FirstIndex = Math.Max(0, Math.Min(value, packs.Count - this.ViewRowCount));
                    this.ShowDataToView(this._FirstIndex, packs);
                }
            }
        }

        /// <summary>
        /// 列表数据源
        /// </summary>
        private DataTable _dtTablePackage = new DataTable();

        /// <summary>
        /// 所有已接收的通知消息
        /// </summary>
        private List<NotificationModel> _allListModel = new List<NotificationModel>();
        /// <summary>
        /// 锁
        /// </summary>
        private object _sync = new object();

        /// <summary>
        /// Scroll state bound to L_ScrollBar by property name (value, maximum, viewport_size,
        /// visibility); prior and next move its value.
        /// </summary>
        private readonly MonitorScrollBarManger L_Manger = new MonitorScrollBarManger();

        /// <summary>
        /// Keys are NotifyData.Type values; 10 has no entry, so it shows "--" like any other
        /// unknown type.
        /// </summary>
        private Dictionary<int, string> _dicTypeName = new Dictionary<int, string>
        {
            { 0, "远航推送" },
            { 1, "新股提醒" },
            { 2, "自选公告" },
            { 3, "每日必读" },
            { 4, "花口令" },
            { 5, "策略选股" },
            { 6, "股票预警" },
            { 7, "实时解盘" },
            { 8, "期货资讯推送" },
            { 9, "期货公司公告" },
            { 11, "系统消息" },
        };

        /// <summary>
        /// 构造
        /// </summary>
        public NotificationCapturePage()
        {
            // Must run first, because InitDataGrid uses _dtGridList and L_ScrollBar.
            InitializeComponent();
            this.InitDataGrid();
            // History is appended before the live handler is attached, so history records get the
            // lowest Ids.
            this.InitHistoryData();
            this.Start();
        }

        /// <summary>
        /// 每当数据表表格尺寸改变时，改变可视表格行数，以及填补空列表的数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _dtGridList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Matches the header Height of 23 that InitDataGrid sets on each column header.
            var backgroundHeight = 23.0; // 表头高度
            var height = e.NewSize.Height - backgroundHeight;
            var rowHeight = backgroundHeight; //默认高度
            // Uses the first realized row's height; before any row exists it falls back to 23.
            var rowRow = Helpers.GetFirstVisualChild<DataGridRow>(this);
            if (rowRow != null)
            {
                rowHeight = rowRow.ActualHeight;
            }
            // Truncates to whole rows. A new height of 483 leaves 460, and 460 / 23 = 20 rows; a
            // partial row at the bottom is dropped.
            this.ViewRowCount = (int)(height / rowHeight);


            // Keeps exactly ViewRowCount table rows, so ShowDataToView can index rows 0 to
            // ViewRowCount - 1 directly.
            while (this._dtTablePackage.Rows.Count < this.ViewRowCount)
            {
                this._dtTablePackage.Rows.Add(new object[] { });
            }
            while (this._dtTablePackage.Rows.Count > this.ViewRowCount)
            {
                this._dtTablePackage.Rows.RemoveAt(this._dtTablePackage.Rows.Count - 1);
            }
            this.L_Manger.viewport_size = this.ViewRowCount;
        }

        /// <summary>
        /// Handles one live notification: it appends the record and then either follows the end of
        /// the list or redraws at the current scroll position.
        /// </summary>
        private void OnNotifyIncomeFirst(object sender, NotifyIncomeArgs e)
        {
            // Null payloads are dropped before an Id is used up.
            if (e.data == null)
            {
                return;
            }

            int modelId = Interlocked.Increment(ref this._modelId);

            this._allListModel.Add(new NotificationModel { Id = modelId, Data = e.data });
            // Records whether the scroll bar was at its end before maximum grows, which means the
            // user is following the newest records.
            var p = (int)this.L_Manger.value == (int)this.L_Manger.maximum;

            this.L_Manger.maximum = this._allListModel.Count;
            if (p)
            {
                if (this.FirstIndex == this.L_Manger.maximum)
                {
                    this.FirstIndex = (int)this.L_Manger.maximum;
                }
                // Moves the scroll position to the new end so the view stays on the latest
                // records; the FirstIndex setter clamps any offset past Count - ViewRowCount.
                this.L_Manger.value = this.L_Manger.maximum;
            }
            else
            {
                // Redraws at the user's current offset, so the view stays put while the clamp
                // accounts for the new Count.
                this.FirstIndex = (int)this.L_Manger.value;
            }
        }

        /// <summary>
        /// 处理选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cleared first, so a blank padding row or an unknown Id leaves the text empty.
            this._tbResponseResult.Text = "";
            var model = this.GetCurrentSelectedPack();
            if (model == null || model.Data == null)
            {
                return;
            }
            var resString = this.GetPackJsonString(model);
            this._tbResponseResult.Text = resString;
        }

        /// <summary>
        /// 重置数据表
        /// </summary>
        private void InitDataGrid()
        {
            // These names are also the cell keys in ShowDataToView and the cases in
            // AutoGeneratingColumn, so all three must change together.
            this._dtTablePackage.Columns.Add("ID");
            this._dtTablePackage.Columns.Add("类型");
            this._dtTablePackage.Columns.Add("标题");
            this._dtTablePackage.Columns.Add("创建时间");

            // Replaces each generated column with a text column that has a fixed width, padding
            // and per-column alignment.
            this._dtGridList.AutoGeneratingColumn += (sender, e) =>
            {
                var header = new DataGridColumnHeader()
                {
                    Content = e.PropertyName,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Height = 23,
                };
                var column = new DataGridTextColumn() { Binding = new Binding(e.PropertyName), Header = header };
                var style = new Style(typeof(TextBlock));
                style.Setters.Add(new Setter { Property = TextBlock.PaddingProperty, Value = new Thickness(6, 2, 6, 2) });
                switch (e.PropertyName)
                {
                    case "ID":
                        column.Width = 50;
                        style.Setters.Add(new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Left });
                        break;
                    case "类型":
                        column.Width = 100;
                        style.Setters.Add(new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Center });
                        break;
                    case "标题":
                        column.Width = 220;
                        style.Setters.Add(new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Left });
                        break;
                    case "创建时间":
                        column.Width = 130;
                        style.Setters.Add(new Setter { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Center });
                        break;
                    default:
                        break;
                }
                column.ElementStyle = style;
                e.Column = column;
            };
            // The grid's own scrolling is turned off because it only ever holds one screen of
            // rows; L_ScrollBar does all scrolling.
            this._dtGridList.CanUserSortColumns = false;
            this._dtGridList.IsReadOnly = true;
            this._dtGridList.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            this._dtGridList.ItemsSource = this._dtTablePackage.DefaultView;
            this._dtGridList.SizeChanged += this._dtGridList_SizeChanged;//绑定数据表尺寸改变事件

            this._dtGridList.SelectionMode = DataGridSelectionMode.Single;
            this._dtGridList.SelectionChanged += this.OnDataGridSelectionChanged;
            // Up on the top row or Down on the bottom row scrolls the window by one record
            // instead. The selected row index stays the same, so the highlight lands on the next
            // record.
            this._dtGridList.PreviewKeyDown += (sender, e) =>
            {
                if (e.Key == Key.Up && this._dtGridList.SelectedIndex == 0)
                {
                    this.L_Manger.prior(1);
                    e.Handled = true;
                }
                else if (e.Key == Key.Down && this._dtGridList.SelectedIndex == this.ViewRowCount - 1)
                {
                    this.L_Manger.next(1);
                    e.Handled = true;
                }
            };

            //滚动条绑定
            this.L_ScrollBar.DataContext = L_Manger;
            this.L_ScrollBar.Orientation = Orientation.Vertical;
            this.L_ScrollBar.SmallChange = 1;

            Binding binding;
            // Bindings use property names on L_Manger; value is TwoWay so dragging the thumb
            // writes back to the manager.
            binding = new Binding("visibility"); L_ScrollBar.SetBinding(VisibilityProperty, binding);
            binding = new Binding("value") { Mode = BindingMode.TwoWay }; L_ScrollBar.SetBinding(ScrollBar.ValueProperty, binding);
            binding = new Binding("viewport_size"); L_ScrollBar.SetBinding(ScrollBar.ViewportSizeProperty, binding);
            binding = new Binding("maximum"); L_ScrollBar.SetBinding(ScrollBar.MaximumProperty, binding);

            // The only place a scroll position turns into redrawn rows.
            this.L_ScrollBar.ValueChanged += (sender, e) =>
            {
                this.FirstIndex = (int)e.NewValue;
            };

        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitHistoryData()
        {
            // Flattens every group's DataList in order; null or empty lists are skipped.
            foreach (var groupdata in NotificationManager.Current.ListDataList)
            {
                var datalist = groupdata.DataList;
                if (datalist != null && datalist.Any())
                {
                    foreach (var notify in datalist)
                    {
                        int modelId = Interlocked.Increment(ref this._modelId);
                        var notifyModel = new NotificationModel { Id = modelId, Data = notify };
                        _allListModel.Add(notifyModel);
                    }
                }
            }
            // Same follow-the-end test as OnNotifyIncomeFirst, applied once to the initial state.
            var p = (int)this.L_Manger.value == (int)this.L_Manger.maximum;//是否位于滚动条底端

            this.L_Manger.maximum = _allListModel.Count;
            if (p)
            {
                if (this.FirstIndex == this.L_Manger.maximum)
                {
                    this.FirstIndex = (int)this.L_Manger.maximum;
                }
                this.L_Manger.value = this.L_Manger.maximum;
            }
            else
            {
                // Otherwise jumps to the end; the FirstIndex setter clamps it to the last full
                // screen.
                this.FirstIndex = (int)this.L_Manger.maximum;
            }

        }

        /// <summary>
        /// 启动当前监听器
        /// </summary>
        private void Start()
        {
            // Detaches first, so a repeated Start does not add the handler twice.
            this.Stop();

            NotificationManager.NotifyIncomeFirst += OnNotifyIncomeFirst;
        }

        /// <summary>
        /// 关闭当前监听器
        /// </summary>
        private void Stop()
        {
            NotificationManager.NotifyIncomeFirst -= OnNotifyIncomeFirst;
        }

        /// <summary>
        /// 将消息显示到列表中
        /// </summary>
        /// <param name="CacheIndex"></param>
        /// <param name="packs"></param>
        private void ShowDataToView(int CacheIndex, List<NotificationModel> packs)
        {
            // No rows exist before the first SizeChanged, so nothing is drawn yet.
            if (this._dtTablePackage.Rows.Count <= 0)
            {
                return;
            }

            var count = packs.Count;
            // With 25 records, CacheIndex 10 and 20 rows, rows 0-14 show records 10-24 and rows
            // 15-19 are blanked.
            for (int i = 0; i < this.ViewRowCount; ++i)
            {
                var r = this._dtTablePackage.Rows[i];
                if (i + CacheIndex < count)
                {
                    var p = packs[i + CacheIndex];
                    r["ID"] = p.Id.ToString();
                    // Data may be null; the null-conditional reads then write null cells instead
                    // of throwing.
                    r["类型"] = this.ConvertNotifyTypeToName(p.Data?.Type);
                    r["标题"] = p.Data?.Title;
                    r["创建时间"] = p.Data?.BuildTime;
                }
                else
                {
                    r["ID"] = "";
                    r["类型"] = "";
                    r["标题"] = "";
                    r["创建时间"] = "";
                }
            }
        }

        /// <summary>
        /// 获取当前选择的NotificationModel
        /// </summary>
        /// <returns></returns>
        private NotificationModel GetCurrentSelectedPack()
        {
            int id;

            if (this._dtGridList.SelectedIndex < 0)
            {
                return null;
            }

            var dataRowView = _dtGridList.SelectedItem as DataRowView;
            var row = dataRowView == null ? null : dataRowView.Row;

            // Blank padding rows have an empty ID, so TryParse fails and the method returns null.
            if (row == null || !int.TryParse(row?["ID"].ToString(), out id))
            {
                return null;
            }

            // Linear search by Id; Ids are unique because each one comes from the counter.
            var p = this._allListModel.Find(r => r.Id == id);
            return p;
        }

        private string GetPackJsonString(NotificationModel pack)
        {
            if (pack == null || pack.Data == null)
            {
                return null;
            }
            // Serializes and then reparses, so the parsed object's ToString gives the displayed
            // text; if parsing yields null, the serializer output is shown unchanged.
            var resString = JsonParser.Instanse.Serialize(pack.Data);
            var resJsonObj = JsonHelper.GetJObjectByString(resString);
            if (resJsonObj != null)
            {
                resString = resJsonObj.ToString();
            }

            return resString;
        }
        private string ConvertNotifyTypeToName(int? type)
        {
            // TryGetValue sets the out value to null on a miss, so "--" is assigned again below.
            var notifyTypeName = "--";

            if (type != null && type.HasValue)
            {
                if (!_dicTypeName.TryGetValue(type.Value, out notifyTypeName))
                {
                    notifyTypeName = "--";
                }
            }

            return notifyTypeName;
        }
        private void _dpList_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel up moves back three records and wheel down moves forward three.
            if (e.Delta > 0)
            {
                L_Manger.prior(3);
            }
            else if (e.Delta < 0)
            {
                L_Manger.next(3);
            }

            // At the end of the range the event is left unhandled, so other elements may still
            // react to the wheel.
            if (L_Manger.value == L_Manger.actual_maximum)
                return;
            e.Handled = true;
        }


        #region IDisposable
        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
            // The handler is on a static event, so it keeps this page referenced until it is
            // removed here.
            this.Stop();
        }
        #endregion IDisposable
    }


    /// <summary>
    /// 通知消息对象
    /// </summary>
    class NotificationModel
    {
        /// <summary>
        /// The page's own sequence number from _modelId, not a value carried by the notification.
        /// </summary>
        public int Id { get; set; }
        public NotifyData Data { get; set; }
    }
}
