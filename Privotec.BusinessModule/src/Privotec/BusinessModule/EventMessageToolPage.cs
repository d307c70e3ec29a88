/*
 * Records, on demand, every delegate reachable by reflection from a fixed set of loaded assemblies
 * and a few known registries, then lets the user list, inspect, delete and compare those records.
 * CreateShot walks the types of each matching assembly and looks for a reachable instance when a
 * type has non-public constructors. It passes the fields to GetClassEvent and GetFieldDelegate,
 * which flatten each delegate's invocation list into method-name and target-hash pairs, grouped by
 * type name and then field name. Each snapshot is added to ItemsCollection, which the ItemsControl
 * from CreateSnapshotControl shows as rows. Comparing runs GetIncreaseInfo in both directions
 * between two checked snapshots to get added and removed registrations, and shows them as a
 * summary table and a detail table in a new window.
 */
using Flight.Sdk;
using Flight.Sdk.Business;
using Privotec.CompositeControl;
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Core.Enums;
using Privotec.Core.Protocols;
using Privotec.Resource;
using Privotec.Sdk;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// The page raises PropertyChanged itself so the generated row templates can bind their Width
    /// and Height to DockPanelWidth and DockPanelHeight, using this page as the binding Source.
    /// </summary>
    public class EventMessageToolPage : DockPanel, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #region 属性
        /// <summary>
        /// InitView hands this exact instance to the ItemsControl once, and the setter raises no
        /// notification. The list therefore reflects items added to or removed from this
        /// collection, but not a replacement of the collection itself.
        /// </summary>
        private ObservableCollection<EventSnapshot> _itemsCollection = new ObservableCollection<EventSnapshot>();
        public ObservableCollection<EventSnapshot> ItemsCollection
        {
            get
            {
                return _itemsCollection;
            }
            set
            {
                _itemsCollection = value;
            }
        }

        /// <summary>
        /// Fixed height shared by every snapshot row; setting it raises PropertyChanged, so rows
        /// already on screen resize as well.
        /// </summary>
        private double _dockPanelHeight = 26;
        public double DockPanelHeight
        {
            get
            {
                return _dockPanelHeight;
            }
            set
            {
                _dockPanelHeight = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("DockPanelHeight"));
            }
        }

        /// <summary>
        /// Width shared by every snapshot row. It starts at 500 and is reset on each SizeChanged to
        /// the page's ActualWidth minus 10, so each row takes up a full line of the WrapPanel.
        /// </summary>
        private double _dockPanelWidth = 500;
        public double DockPanelWidth
        {
            get
            {
                return _dockPanelWidth;
            }
            set
            {
                _dockPanelWidth = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("DockPanelWidth"));
            }
        }

        //扫描的dll列表
        private List<string> _dllList = new List<string>()
        {
            "Privotec.Api.Quotes",
            "Privotec.BusinessModule",
            "Privotec.CompositeControl",
            "Privotec.Core",
            "Privotec.Core.DataModule",
            "Privotec.DataVisualization",
            "Privotec.DataVisualization.Component",
            "Privotec.Interface",
            "Privotec.Sdk",
            "Privotec.UI",
            "Privotec.Util",
            "Privotec.Widgets",

            "Flight.API",
            "Flight.Base",
            "Flight.BusinessModule",
            "Flight.Product",
            "Flight.Quote",
            "Flight.Sdk.Business",
            "Flight.Sdk",
            "Flight.TradeCenter",

            "Product.Base",
            "Product.FuturePro",

            "Jalsavan.Sdk"
        };

        #endregion
        public EventMessageToolPage()
        {
            InitView();
        }

        /// <summary>
        /// Builds the page in code: a button bar and column captions docked to the top, a remark
        /// and the snapshot list docked to the bottom, then the handlers for the four buttons and
        /// for SizeChanged.
        /// </summary>
        private void InitView()
        {
            //父级
            DockPanel moduleParent = new DockPanel()
            {
                LastChildFill = false,
                Height = 40,
            };

            //按钮条
            Button btnCreate = new Button()
            {
                Content = "抓取快照",
                Height = 30,
            };


            Button btnCompare = new Button()
            {
                Content = "对比快照",
                Height = 30,
            };
            Button btnDelete = new Button()
            {
                Content = "删除选中",
                Height = 30,
            };
            Button btnDeleteAll = new Button()
            {
                Content = "删除所有",
                Height = 30,
            };
            // All four buttons dock left in a panel whose LastChildFill is off, so they sit side
            // by side at their own width and the last one does not stretch.
            DockPanel.SetDock(btnCreate, Dock.Left);
            DockPanel.SetDock(btnCompare, Dock.Left);
            DockPanel.SetDock(btnDelete, Dock.Left);
            DockPanel.SetDock(btnDeleteAll, Dock.Left);
            moduleParent.Children.Add(btnCreate);
            moduleParent.Children.Add(btnCompare);
            moduleParent.Children.Add(btnDelete);
            moduleParent.Children.Add(btnDeleteAll);

            //标题条
            DockPanel titleParent = new DockPanel()
            {
                LastChildFill = false,
                Height = 30,
            };

            // The captions are not part of the ItemsControl. These fixed left margins are the only
            // thing that lines them up with the 20, 150, 150 and 150 pixel cells of the row
            // template in CreateSnapshotControl, so changing a width on either side shifts the
            // alignment.
            TextBlock txtSelect = new TextBlock()
            {
                Text = "选择",
                Margin = new Thickness(10,0,0,0),
                VerticalAlignment = VerticalAlignment.Center,
            };


            TextBlock txtSecName = new TextBlock()
            {
                Text = "名称",
                Margin = new Thickness(60, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };
            TextBlock txtSecTime = new TextBlock()
            {
                Text = "时间",
                Margin = new Thickness(110, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };
            TextBlock txtDelegateCount = new TextBlock()
            {
                Text = "事件注册数量",
                Margin = new Thickness(110, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };
            TextBlock txtOperate = new TextBlock()
            {
                Text = "操作",
                Margin = new Thickness(90, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };

            DockPanel.SetDock(txtSelect, Dock.Left);
            DockPanel.SetDock(txtSecName, Dock.Left);
            DockPanel.SetDock(txtSecTime, Dock.Left);
            DockPanel.SetDock(txtDelegateCount, Dock.Left);
            DockPanel.SetDock(txtOperate, Dock.Left);

            titleParent.Children.Add(txtSelect);
            titleParent.Children.Add(txtSecName);
            titleParent.Children.Add(txtSecTime);
            titleParent.Children.Add(txtDelegateCount);
            titleParent.Children.Add(txtOperate);
            titleParent.SetBackgroundKey(BrushKeys.T1);


            // The list is built over the same ItemsCollection that the create and delete handlers
            // change, so new or removed snapshots appear without any extra refresh code.
            ItemsControl secControl = CreateSnapshotControl(ItemsCollection);

            //备注栏
            TextBlock txtRemark = new TextBlock()
            {
                Margin = new Thickness(20, 0, 0, 0),
                Height = 40,
                VerticalAlignment=VerticalAlignment.Center,
                Text = "备注：1、委托的搜索范围包括单例中的委托、普通类中的静态委托、图表设置委托字典中的委托、行情订阅的推送任务委托、交易端的行情订阅委托。\r\n" +
                $"2、上面单例和普通类的范围在{string.Join("、", _dllList)}中。"
            };

            // With these docks, the button bar sits above the captions. Among the bottom-docked
            // children, the remark is placed first at the very bottom and the snapshot list sits
            // above it.
            DockPanelExtension.AddChild(this, moduleParent, Dock.Top);
            DockPanelExtension.AddChild(this, titleParent, Dock.Top);
            DockPanelExtension.AddChild(this, txtRemark, Dock.Bottom);
            DockPanelExtension.AddChild(this, secControl, Dock.Bottom);


            // BtnCreat_Click is the only path that adds snapshots; compare and delete work only on
            // what it has added.
            btnCreate.Click += BtnCreat_Click;
            btnCompare.Click += BtnCompare_Click;
            btnDelete.Click += BtnDelete_Click;
            btnDeleteAll.Click += BtnDeleteAll_Click;
            // SizeChanged keeps DockPanelWidth in step with the page, so the rows resize with the
            // window.
            SizeChanged += EventMessageToolPage_SizeChanged;
        }

        /// <summary>
        /// Checked snapshots are first copied into a separate list and only then removed. Removing
        /// from an ObservableCollection while a foreach enumerates it throws
        /// InvalidOperationException.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            List<EventSnapshot> seclst = new List<EventSnapshot>();
            foreach (EventSnapshot item in ItemsCollection)
            {
                if (item.IsSelect)
                {
                    seclst.Add(item);
                }
            }

            foreach (EventSnapshot item in seclst)
            {
                ItemsCollection.Remove(item);
            }
        }


        /// <summary>
        /// Removes every snapshot, checked or not. The counter behind GetId keeps going, so the
        /// next snapshot does not restart at 1.
        /// </summary>
        private void BtnDeleteAll_Click(object sender, RoutedEventArgs e)
        {
            ItemsCollection.Clear();
        }

        private void EventMessageToolPage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Ten pixels are held back from the page width. Each row's Width binding receives the
            // new value through the PropertyChanged raised by the setter.
            DockPanelWidth = this.ActualWidth - 10;
        }

        /// <summary>
        /// Builds the list entirely from FrameworkElementFactory objects: a WrapPanel as the items
        /// panel, and a DataTemplate whose DockPanel root holds a checkbox, three text cells and a
        /// details button. Each generated row has its EventSnapshot as DataContext, which is why
        /// only the two size bindings point at this page.
        /// </summary>
        private ItemsControl CreateSnapshotControl(ObservableCollection<EventSnapshot> itemsCollection)
        {
            ItemsControl secControl = new ItemsControl();

            secControl.ItemsSource = itemsCollection;

            // WrapPanel lets rows flow from left to right. Because each row's width follows
            // DockPanelWidth, in practice only one row fits on each line.
            ItemsPanelTemplate template = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            secControl.ItemsPanel = template;

            DataTemplate dataTemplate = new DataTemplate();
            FrameworkElementFactory dockPanelTemplate = new FrameworkElementFactory(typeof(DockPanel));

            // Source = this is required: without it the binding would look for DockPanelWidth on
            // the EventSnapshot that is the row's data.
            dockPanelTemplate.SetBinding(WidthProperty, new Binding("DockPanelWidth") { Source = this });
            dockPanelTemplate.SetBinding(HeightProperty, new Binding("DockPanelHeight") { Source = this });

            // With LastChildFill off, the details button keeps its fixed width instead of
            // stretching to the row's right edge.
            dockPanelTemplate.SetValue(LastChildFillProperty, false);


            FrameworkElementFactory temSelect = new FrameworkElementFactory(typeof(CheckBox));
            temSelect.SetValue(DockPanel.DockProperty, Dock.Left);
            temSelect.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            temSelect.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            temSelect.SetValue(MarginProperty, new Thickness(10,0,0,0));
            temSelect.SetValue(WidthProperty, (double)20);
            // Selection lives in each snapshot's IsSelect, the value that BtnDelete_Click and
            // BtnCompare_Click filter on; this checkbox is tied to it through a Binding on
            // IsChecked.
            temSelect.SetValue(CheckBox.IsCheckedProperty, new Binding("IsSelect"));


            FrameworkElementFactory temSignName = new FrameworkElementFactory(typeof(TextBlock));
            temSignName.SetValue(DockPanel.DockProperty, Dock.Left);
            temSignName.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            temSignName.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            temSignName.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Right);
            temSignName.SetValue(TextBlock.PaddingProperty, new Thickness(3));
            temSignName.SetValue(WidthProperty, (double)150);
            // Name is the label given in CreateShot, such as SnapShot3 for the third snapshot that
            // was shown.
            temSignName.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            temSignName.SetResourceReference(TextBlock.ForegroundProperty, BrushKeys.DataFieldValue);
            temSignName.SetResourceReference(TextBlock.FontSizeProperty, "FontSize.Normal");

            FrameworkElementFactory temOpenTime = new FrameworkElementFactory(typeof(TextBlock));
            temOpenTime.SetValue(DockPanel.DockProperty, Dock.Left);
            temOpenTime.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            temOpenTime.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            temOpenTime.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Right);
            temOpenTime.SetValue(TextBlock.PaddingProperty, new Thickness(3));
            temOpenTime.SetValue(WidthProperty, (double)150);
            // Time is the yyyyMMdd HH:mm:ss text that BtnCompare_Click also uses to decide which
            // of two snapshots is the later one.
            temOpenTime.SetBinding(TextBlock.TextProperty, new Binding("Time"));
            temOpenTime.SetResourceReference(TextBlock.ForegroundProperty, BrushKeys.DataFieldValue);
            temOpenTime.SetResourceReference(TextBlock.FontSizeProperty, "FontSize.Normal");

            FrameworkElementFactory temAsset = new FrameworkElementFactory(typeof(TextBlock));
            temAsset.SetValue(DockPanel.DockProperty, Dock.Left);
            temAsset.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            temAsset.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            temAsset.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Right);
            temAsset.SetValue(TextBlock.PaddingProperty, new Thickness(3));
            temAsset.SetValue(WidthProperty, (double)150);
            // DelegateCount is the total number of registrations counted in CreateShot after empty
            // entries were dropped.
            temAsset.SetBinding(TextBlock.TextProperty, new Binding("DelegateCount"));
            temAsset.SetResourceReference(TextBlock.ForegroundProperty, BrushKeys.DataFieldValue);
            temAsset.SetResourceReference(TextBlock.FontSizeProperty, "FontSize.Normal");


            FrameworkElementFactory temDetail = new FrameworkElementFactory(typeof(Button));

            temDetail.SetValue(DockPanel.DockProperty, Dock.Left);
            temDetail.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            temDetail.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            temDetail.SetValue(Control.PaddingProperty, new Thickness(3));
            temDetail.SetValue(WidthProperty, (double)150);
            temDetail.SetValue(WidthProperty, (double)130);
            temDetail.SetValue(HeightProperty, (double)24);
            temDetail.SetValue(ContentControl.ContentProperty, "查看详情");
            temDetail.SetResourceReference(Control.ForegroundProperty, BrushKeys.DataFieldValue);
            temDetail.SetResourceReference(Control.FontSizeProperty, "FontSize.Normal");
            // AddHandler on the factory attaches btnDetail_Click to every generated button. The
            // handler then finds its snapshot through the button's DataContext.
            temDetail.AddHandler(Button.ClickEvent, new RoutedEventHandler(btnDetail_Click));

            dockPanelTemplate.AppendChild(temSelect);
            dockPanelTemplate.AppendChild(temSignName);
            dockPanelTemplate.AppendChild(temOpenTime);
            dockPanelTemplate.AppendChild(temAsset);
            dockPanelTemplate.AppendChild(temDetail);

            dataTemplate.VisualTree = dockPanelTemplate;

            secControl.ItemTemplate = dataTemplate;

            secControl.SetBackgroundKey(BrushKeys.F1);

            return secControl;
        }

        /// <summary>
        /// 抓取快照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCreat_Click(object sender, RoutedEventArgs e)
        {
            // CreateShot(false) builds a full snapshot and drops it: the snapshot is not added,
            // and no number is used up, because GetId is called only when isShowShot is true. Only
            // the second call, made right after the first, is numbered and listed.
            CreateShot(false);
            CreateShot(true);
        }

        /// <summary>
        /// 创建快照
        /// </summary>
        /// <param name="isShowShot"></param>
        private void CreateShot(bool isShowShot = true)
        {
            List<string> tempCheckLst = new List<string>();
            //命名空间下的类名+委托名=事件数量
            Dictionary<string, Dictionary<string, List<DelegateInfo>>> allDelegateDic = new Dictionary<string, Dictionary<string, List<DelegateInfo>>>();

            // Only assemblies already loaded into the AppDomain are scanned. A name in _dllList
            // whose assembly is not loaded yet simply adds nothing to the snapshot.
            Assembly[] assemblyLst = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var item in assemblyLst)
            {
                var allClass = item.GetName().Name;
                // The assembly's simple name must equal an entry of _dllList exactly. Listing
                // Privotec.Core, for example, does not by prefix include any other Privotec.Core.*
                // assembly.
                if (string.IsNullOrEmpty(allClass) || !_dllList.Contains(allClass))
                {
                    continue;
                }

                // The try covers the whole type loop of one assembly. If reflection or an invoked
                // getter throws on any type, the remaining types of that assembly are skipped, an
                // error naming the assembly is logged, and the scan moves on to the next assembly.
                try
                {
                    Type[] typeLst = item.GetTypes();

                    foreach (var type in typeLst)
                    {
                        if (type.IsEnum)
                        {
                            continue;
                        }

                        // Types without a FullName have no key under which their results could be
                        // filed.
                        if (type.FullName == null)
                        {
                            continue;
                        }

                        // Names containing both angle brackets, such as closure and anonymous
                        // types, are skipped together with generic types, so that only plain named
                        // types reach the field reading below.
                        if (type.Name.Contains(">") && type.Name.Contains("<"))
                        {
                            //匿名类通常是不可序列化的
                            continue;
                        }

                        // Reading a static field of an open generic type through
                        // FieldInfo.GetValue throws, which would end the scan of the whole
                        // assembly through the catch below.
                        if (type.IsGenericType)
                        {
                            //通用类型泛型不可序列化
                            continue;
                        }

                        if (!allDelegateDic.ContainsKey(type.FullName))
                        {
                            allDelegateDic[type.FullName.ToString()] = new Dictionary<string, List<DelegateInfo>>();
                        }


                        object instance = null;
                        var constructorInfo = type.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance);
                        // A type with any non-public instance constructor is treated as a
                        // singleton. It must then expose its instance through one of the three
                        // lookups below, or it is skipped. A static class has no instance
                        // constructors, so it takes the ordinary path, where only its static
                        // fields are read.
                        bool isNotMultis = constructorInfo != null && constructorInfo.Count() > 0;

                        if (isNotMultis)
                        {
                            bool haveFind = false;
                            // First lookup: a public static method with no parameters whose return
                            // type is exactly this type. A method declared to return a base type
                            // or an interface does not match.
                            MethodInfo[] getMethodLst = type.GetMethods(BindingFlags.Static | BindingFlags.Public);
                            foreach (var getProperty in getMethodLst)
                            {
                                if (getProperty.IsPublic && getProperty.IsStatic && type == getProperty.ReturnType)
                                {
                                    var paramLst = getProperty.GetParameters();
                                    if (paramLst != null && paramLst.Count() > 0)
                                    {
                                        //get方法只能有一个获取实例的方法方法不能有参数
                                        continue;
                                    }

                                    //需要屏蔽特殊属性
                                    if (getProperty.Name.StartsWith("get_") || getProperty.Name.StartsWith("set_"))
                                    {
                                        continue;
                                    }

                                    // The method is actually run during the scan. A null result
                                    // sends the search on to the next candidate method.
                                    instance = getProperty.Invoke(type, null);
                                    if (instance == null)
                                    {
                                        continue;
                                    }

                                    haveFind = true;
                                    break;
                                }
                            }
                            if (!haveFind)
                            {
                                // Second lookup: a public static field typed as this class.
                                // Readonly fields are passed over even when they hold the
                                // instance, so such a type is found only if the third lookup
                                // matches a property.
                                var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
                                foreach (var singlefield in fields)
                                {
                                    if (singlefield.IsPublic && singlefield.IsStatic && type == singlefield.FieldType)
                                    {
                                        if (singlefield.IsInitOnly)
                                        {
                                            continue;
                                        }

                                        instance = singlefield.GetValue(type);
                                        if (instance == null)
                                        {
                                            continue;
                                        }

                                        haveFind = true;
                                        break;
                                    }
                                }
                            }
                            if (!haveFind)
                            {
                                // Third lookup: public static properties typed as this class that
                                // have a public getter. This loop does not stop at the first
                                // match, so when several such properties return non-null, instance
                                // holds the value from the last one in the order GetProperties
                                // returns.
                                var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
                                foreach (var property in properties)
                                {
                                    if (property.PropertyType != type)
                                    {
                                        continue;
                                    }

                                    var propertyValue = property.GetGetMethod();
                                    if (propertyValue == null)
                                    {
                                        continue;
                                    }

                                    if (propertyValue.IsPublic && propertyValue.IsStatic)
                                    {

                                        instance = propertyValue.Invoke(property, null);
                                    }

                                    if (instance == null)
                                    {
                                        continue;
                                    }
                                    haveFind = true;
                                }
                            }

                            // A singleton-style type whose instance could not be reached adds
                            // nothing to the snapshot.
                            if (!haveFind)
                            {
                                continue;
                            }
                        }

                        // isNotMultis tells GetClassEvent whether to read instance fields from the
                        // found instance as well, or only the type's static fields.
                        GetClassEvent(type, isNotMultis, instance, allDelegateDic);
                    }

                    // Logged only when every type of the assembly was processed without an
                    // exception.
                    LogHelper.Quote.LogInfo($"dll反射成功：{allClass}");
                }
                catch (Exception ex)
                {
                    LogHelper.Quote.LogError($"dll反射异常：{allClass}");
                }
            }

            //获取图表set相关委托
            var chartType = typeof(ChartConfigManager);
            // Chart settings handlers are kept in a static dictionary that is read by name through
            // reflection. This group is created even when the field is absent; it then stays empty
            // and is removed by the trimming pass further down.
            allDelegateDic["图表设置订阅"] = new Dictionary<string, List<DelegateInfo>>();
            var cfglst = chartType.GetField("dicChartConfigEvent", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
            if (cfglst != null && cfglst.IsStatic)
            {
                object tempObj = cfglst.GetValue(typeof(ChartConfigManager));
                Dictionary<ChartConfigEunm, List<Action<ChartShowConfig>>> dic = tempObj as Dictionary<ChartConfigEunm, List<Action<ChartShowConfig>>>;
                foreach (var item in dic)
                {
                    // Each enum key becomes its own field entry, so a key X gives
                    // dicChartConfigEvent.X. Every Action in that key's list is expanded into its
                    // invocation list, so a multicast action counts each of its handlers.
                    var fullname = $"dicChartConfigEvent.{item.Key.ToString()}";
                    allDelegateDic["图表设置订阅"][fullname] = new List<DelegateInfo>();

                    foreach (var action in item.Value)
                    {
                        var delegateInvocastLst = action.GetInvocationList();
                        if (delegateInvocastLst == null)
                        {

                        }
                        else
                        {
                            foreach (var delegateItem in delegateInvocastLst)
                            {
                                // A method is identified by the full name of its declaring type
                                // plus the method name, or by the bare name when there is no
                                // declaring type.
                                var method = delegateItem.Method.DeclaringType == null
                                    ? delegateItem.Method.Name
                                    : $"{delegateItem.Method.DeclaringType.FullName}.{delegateItem.Method.Name}";

                                var delegateInfo = new DelegateInfo();
                                // The target's hash tells apart the same method registered on
                                // different objects. Static handlers have no target and get an
                                // empty string, so all registrations of one static method look the
                                // same.
                                delegateInfo.DeclyHash = delegateItem.Target == null
                                    ? ""
                                    : delegateItem.Target.GetHashCode().ToString();

                                delegateInfo.MethodName = method;

                                allDelegateDic["图表设置订阅"][fullname].Add(delegateInfo);
                            }
                        }
                    }
                }
            }


            //获取行情订阅使用的委托信息
            var quoteType = typeof(Flight.Quote.QuoteManager);
            // The QuoteManager group is reset here, replacing any entries it got in the assembly
            // loop. GetClassEvent then always treats it as a singleton and reads
            // QuoteManager.Instance.
            allDelegateDic[quoteType.FullName.ToString()] = new Dictionary<string, List<DelegateInfo>>();
            GetClassEvent(quoteType, true, Flight.Quote.QuoteManager.Instance, allDelegateDic);

            //获取行情端推送相关器委托
            var lstSession = DataCenter.Current.CurrentAllSessions;
            // The push jobs of all sessions are pooled under one Pushed entry, so the snapshot
            // shows one total of handlers and no per-job numbers.
            allDelegateDic["行情端行情订阅"] = new Dictionary<string, List<DelegateInfo>>();
            allDelegateDic["行情端行情订阅"]["Pushed"] = new List<DelegateInfo>();
            foreach (var session in lstSession)
            {
                var allPusher = session.GetAllPushjobs();
                if (allPusher != null)
                {
                    foreach (var pushJob in allPusher)
                    {
                        Type type2 = pushJob.GetType();
                        // The field is looked up by name on each job's runtime type; jobs that
                        // have no Pushed field are skipped.
                        FieldInfo field = type2.GetField("Pushed", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
                        if (field != null)
                        {
                            object fieldInstance = field.GetValue(pushJob);
                            var pushedActions = GetFieldDelegate(field, fieldInstance);
                            allDelegateDic["行情端行情订阅"]["Pushed"].AddRange(pushedActions);
                        }
                    }
                }
            }


            // Sums the registrations while removing empty fields, and then types left with no
            // fields. For example, a type with field A holding 2 entries and field B holding none
            // keeps only A and adds 2 to the total. Keys are collected first and removed after
            // each loop, because changing a Dictionary while foreach enumerates that same
            // Dictionary throws.
            var countDelegateCount = 0;
            var emptyClassDicLst = new List<string>();
            //剔除其中的空值
            foreach (var item in allDelegateDic)
            {
                var emptyFieldDicLst = new List<string>();
                foreach (var item2 in item.Value)
                {
                    if (item2.Value.Count == 0)
                    {
                        emptyFieldDicLst.Add(item2.Key);
                        continue;
                    }
                    else
                    {
                        countDelegateCount += item2.Value.Count;
                    }
                }
                foreach (var item2 in emptyFieldDicLst)
                {
                    item.Value.Remove(item2);
                }
                if (item.Value.Count == 0)
                {
                    emptyClassDicLst.Add(item.Key);
                }
            }
            foreach (var item2 in emptyClassDicLst)
            {
                allDelegateDic.Remove(item2);
            }

            EventSnapshot eventSnapshot = new EventSnapshot();
            eventSnapshot.IsSelect = false;
            // Only a snapshot that will be shown draws a number; the first shown snapshot is named
            // SnapShot1.
            var tempId = isShowShot ? GetId().ToString() : "";
            eventSnapshot.Name = $"SnapShot{tempId}";
            // This format sorts as text in time order, which the comparison relies on. Two
            // snapshots taken within the same second compare as equal.
            eventSnapshot.Time = DateTime.Now.ToString("yyyyMMdd HH:mm:ss");
            eventSnapshot.DelegateDic = allDelegateDic;
            eventSnapshot.DelegateCount = countDelegateCount;

            // The snapshot built with isShowShot false is kept nowhere and is dropped when this
            // method returns.
            if (isShowShot)
            {
                ItemsCollection.Add(eventSnapshot);
            }
        }


        //快照对比
        private void BtnCompare_Click(object sender, RoutedEventArgs e)
        {
            // Exactly two checked snapshots are required; any other count shows a warning tip and
            // returns.
            var lst = ItemsCollection.Where(x => x.IsSelect);
            if (lst == null || lst.Count() != 2)
            {
                MessageTipWindowShow.GlobalTipShow("需要选两条才能进行对比！", "DrawingGroup.Warning", null, 3);
                return;
            }

            List<EventSnapshot> tempLst = lst.ToList();

            // firstSign becomes the later snapshot and secondSign the earlier one. With snapshots
            // from 20240101 10:00:00 and 20240101 10:05:00, firstSign is the 10:05 one. When both
            // times are equal, tempLst[0] is treated as the later one.
            EventSnapshot firstSign = string.Compare(tempLst[1].Time, tempLst[0].Time) > 0 ? tempLst[1] : tempLst[0];
            EventSnapshot secondSign = string.Compare(tempLst[1].Time, tempLst[0].Time) > 0 ? tempLst[0] : tempLst[1];


            // firstDelegateDic holds the registrations the later snapshot has beyond the earlier
            // one, that is the added ones. secondDelegateDic holds the reverse, the removed ones.
            var firstDelegateDic = GetIncreaseInfo(secondSign.DelegateDic, firstSign.DelegateDic);
            var secondDelegateDic = GetIncreaseInfo(firstSign.DelegateDic, secondSign.DelegateDic);

            var eventInfoGridControl = new EventInfoGridControl();
            var eventInfoGridControl2 = new EventInfoGridControl();

            // The summary table has one row per type and field: the added count, the removed count
            // and the net difference between them.
            DataTable dt = new DataTable();
            dt.Columns.Add("类型名称");
            dt.Columns.Add("委托名称");
            dt.Columns.Add("注册新增量");
            dt.Columns.Add("注册减少量");
            dt.Columns.Add("增量");

            // The detail table lists each registration on its own row, with 1 for an added one and
            // -1 for a removed one.
            DataTable dt2 = new DataTable();
            dt2.Columns.Add("类型名称");
            dt2.Columns.Add("委托名称");
            dt2.Columns.Add("注册方法");
            dt2.Columns.Add("声明实例");
            dt2.Columns.Add("数量变化");

            foreach (var item in firstDelegateDic)
            {
                foreach (var item2 in item.Value)
                {
                    DataRow row = dt.NewRow();
                    // Example: Pushed has 3 added entries and 1 removed entry, giving a row of 3,
                    // 1 and 2. The detail table then gets three rows of 1 and one row of -1.
                    var lastCount = secondDelegateDic.ContainsKey(item.Key) && secondDelegateDic[item.Key].ContainsKey(item2.Key) ? secondDelegateDic[item.Key][item2.Key].Count : 0;
                    var increaseValue = item2.Value.Count - lastCount;

                    row["类型名称"] = item.Key;
                    row["委托名称"] = item2.Key;
                    row["注册新增量"] = item2.Value.Count;
                    row["注册减少量"] = lastCount;
                    row["增量"] = increaseValue;

                    dt.Rows.Add(row);


                    foreach (var item3 in item2.Value)
                    {
                        var row2 = dt2.NewRow();
                        row2["类型名称"] = item.Key;
                        row2["委托名称"] = item2.Key;
                        row2["注册方法"] = item3.MethodName;
                        row2["声明实例"] = item3.DeclyHash;
                        row2["数量变化"] = 1;

                        dt2.Rows.Add(row2);
                    }

                    if (secondDelegateDic.ContainsKey(item.Key) && secondDelegateDic[item.Key].ContainsKey(item2.Key))
                    {
                        foreach (var item3 in secondDelegateDic[item.Key][item2.Key])
                        {
                            var row2 = dt2.NewRow();
                            row2["类型名称"] = item.Key;
                            row2["委托名称"] = item2.Key;
                            row2["注册方法"] = item3.MethodName;
                            row2["声明实例"] = item3.DeclyHash;
                            row2["数量变化"] = -1;
                            dt2.Rows.Add(row2);
                        }
                    }
                }
            }

            // Fields that only lost registrations were not reached by the first loop. They get a
            // row with 0 added and a negative net value.
            foreach (var item in secondDelegateDic)
            {
                foreach (var item2 in item.Value)
                {
                    if (firstDelegateDic.ContainsKey(item.Key) && firstDelegateDic[item.Key].ContainsKey(item2.Key))
                    {

                    }
                    else
                    {
                        DataRow row = dt.NewRow();

                        row["类型名称"] = item.Key;
                        row["委托名称"] = item2.Key;
                        row["注册新增量"] = 0;
                        row["注册减少量"] = item2.Value.Count;
                        row["增量"] = 0 - item2.Value.Count;

                        dt.Rows.Add(row);

                        foreach (var item3 in item2.Value)
                        {
                            var row2 = dt2.NewRow();
                            row2["类型名称"] = item.Key;
                            row2["委托名称"] = item2.Key;
                            row2["注册方法"] = item3.MethodName;
                            row2["声明实例"] = item3.DeclyHash;
                            row2["数量变化"] = -1;

                            dt2.Rows.Add(row2);
                        }
                    }
                }
            }

            eventInfoGridControl.InitDataGrid(dt);
            eventInfoGridControl2.InitDataGrid(dt2);

            var windowTOs = new PrivotecWindow(false, false);

            // The title runs from the earlier snapshot to the later one, for example
            // SnapShot1~SnapShot2.
            var txtTitle = new TextBlock() { Text = $"{secondSign.Name}~{firstSign.Name}对比结果", VerticalAlignment = VerticalAlignment.Center };

            windowTOs.SetTitleContent(txtTitle);

            TabControl tabControl = new TabControl();
            TabItem tabItem = new TabItem
            {
                Content = eventInfoGridControl,
                Header = "数量变化"
            };
            TabItem tabItem2 = new TabItem
            {
                Content = eventInfoGridControl2,
                Header = "详细变化"
            };


            tabControl.Items.Add(tabItem);
            tabControl.Items.Add(tabItem2);

            windowTOs.Content = tabControl;

            windowTOs.Show();

        }


        /// <summary>
        /// Returns, for each type and field, the registrations of secondDic that outnumber matching
        /// ones in firstDic. Method name and target hash must both match. Keys present only in
        /// firstDic are never visited, so a removal shows up only when the two arguments are
        /// swapped.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<DelegateInfo>>> GetIncreaseInfo(Dictionary<string, Dictionary<string, List<DelegateInfo>>> firstDic, Dictionary<string, Dictionary<string, List<DelegateInfo>>> secondDic)
        {
            var temDic = new Dictionary<string, Dictionary<string, List<DelegateInfo>>>();

            foreach (var item in secondDic)
            {
                if (!temDic.ContainsKey(item.Key))
                {
                    temDic[item.Key] = new Dictionary<string, List<DelegateInfo>>();
                }

                // A type missing from firstDic has all of its fields copied over whole in the else
                // branch.
                if (firstDic.ContainsKey(item.Key))
                {
                    foreach (var item2 in item.Value)
                    {
                        if (!temDic[item.Key].ContainsKey(item2.Key))
                        {
                            temDic[item.Key][item2.Key] = new List<DelegateInfo>();
                        }

                        if (firstDic[item.Key].ContainsKey(item2.Key))
                        {
                            // haveHash makes sure each distinct method-and-target pair is handled
                            // once, even when the list holds it several times.
                            List<string> haveHash = new List<string>();

                            foreach (var delegateInfo in item2.Value)
                            {
                                if (haveHash.Contains(delegateInfo.MethodName + "-" + delegateInfo.DeclyHash))
                                {
                                    continue;
                                }
                                haveHash.Add(delegateInfo.MethodName + "-" + delegateInfo.DeclyHash);

                                var delegateInfoLft = item2.Value.FindAll(x => x.MethodName == delegateInfo.MethodName && x.DeclyHash == delegateInfo.DeclyHash);
                                var delegateInfoRft = firstDic[item.Key][item2.Key].FindAll(x => x.MethodName == delegateInfo.MethodName && x.DeclyHash == delegateInfo.DeclyHash);

                                // Example: a pair appearing 3 times in secondDic and once in
                                // firstDic gives diff 2, so two copies are added. With 1 against 3
                                // the diff is negative and nothing is added here.
                                var diff = delegateInfoLft.Count - delegateInfoRft.Count;
                                if (diff <= 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    for (int i = 0; i < diff; i++)
                                    {
                                        temDic[item.Key][item2.Key].Add(delegateInfo);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A field missing from firstDic counts entirely as new.
                            temDic[item.Key][item2.Key].AddRange(item2.Value);
                        }
                    }
                }
                else
                {
                    foreach (var item2 in item.Value)
                    {
                        if (!temDic[item.Key].ContainsKey(item2.Key))
                        {
                            temDic[item.Key][item2.Key] = new List<DelegateInfo>();
                        }
                        temDic[item.Key][item2.Key].AddRange(item2.Value);
                    }
                }
            }

            // Types and fields with no surplus are dropped. BtnCompare_Click's ContainsKey checks
            // treat a missing key as a count of zero.
            ClearEmptyItem(temDic);

            return temDic;
        }

        /// <summary>
        /// 清理空数据
        /// </summary>
        /// <param name="delegateDic"></param>
        private void ClearEmptyItem(Dictionary<string, Dictionary<string, List<DelegateInfo>>> delegateDic)
        {
            // Uses the same two-pass trimming as the end of CreateShot, but counts nothing. Keys
            // are collected before removal so that no dictionary changes while it is being
            // enumerated.
            var emptyClassDicLst = new List<string>();
            //剔除其中的空值
            foreach (var item in delegateDic)
            {
                var emptyFieldDicLst = new List<string>();
                foreach (var item2 in item.Value)
                {
                    if (item2.Value.Count == 0)
                    {
                        emptyFieldDicLst.Add(item2.Key);
                        continue;
                    }
                }
                foreach (var item2 in emptyFieldDicLst)
                {
                    item.Value.Remove(item2);
                }
                if (item.Value.Count == 0)
                {
                    emptyClassDicLst.Add(item.Key);
                }
            }
            foreach (var item2 in emptyClassDicLst)
            {
                delegateDic.Remove(item2);
            }
        }

        /// <summary>
        /// Reads every field of any visibility declared on the type and records the delegate
        /// entries of each non-null value. Fields of types that are not delegates end up as empty
        /// lists, which are trimmed later. The caller must already have created
        /// delegateDic[type.FullName], because this code indexes it without checking.
        /// </summary>
        private void GetClassEvent(Type type, bool isSingle, object instance, Dictionary<string, Dictionary<string, List<DelegateInfo>>> delegateDic)
        {
            var lst = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
            foreach (var fieldInfo in lst)
            {
                object fieldInstance = null;

                if (isSingle)
                {
                    // Singleton path: static fields are read from the type and instance fields
                    // from instance, readonly ones included.
                    fieldInstance = fieldInfo.IsStatic ? fieldInfo.GetValue(type) : fieldInfo.GetValue(instance);
                }
                else
                {
                    // Ordinary path: only static fields that are not readonly are read, since no
                    // instance is available.
                    if (!fieldInfo.IsStatic)
                    {
                        continue;
                    }

                    if (fieldInfo.IsInitOnly)
                    {
                        continue;
                    }

                    fieldInstance = fieldInfo.GetValue(type);
                }

                if (fieldInstance == null)
                {
                    continue;
                }

                var tempdic3 = GetFieldDelegate(fieldInfo, fieldInstance);

                var fieldInfoName = fieldInfo.Name;
                if (delegateDic[type.FullName.ToString()].ContainsKey(fieldInfoName))
                {
                    // A name that is already taken gets the current field count appended. If
                    // Changed already exists and the type has 3 entries, the new key becomes
                    // Changed3.
                    fieldInfoName += delegateDic[type.FullName.ToString()].Count.ToString();
                }
                delegateDic[type.FullName.ToString()][fieldInfoName] = tempdic3;
            }
        }

        /// <summary>
        /// Looks up a public parameterless GetInvocationList on the field's declared type and calls
        /// it on the value. For delegate fields this returns every subscribed handler. For a type
        /// without such a method an empty list is returned, as it is for a null value.
        /// </summary>
        private List<DelegateInfo> GetFieldDelegate(FieldInfo fieldInfo, object instance)
        {
            List<DelegateInfo> lstInfo = new List<DelegateInfo>();
            if (instance == null)
            {
                return lstInfo;
            }

            MethodInfo getInvocationListMethod = fieldInfo.FieldType.GetMethod("GetInvocationList");
            if (getInvocationListMethod == null)
            {
                return lstInfo;
            }

            var invocationList = getInvocationListMethod.Invoke(instance, null);
            if (invocationList == null)
            {
                return lstInfo;
            }

            // Each handler becomes one DelegateInfo. An event with handler On registered on two
            // different objects gives two entries with the same MethodName and different hashes.
            Delegate[] delegateLst = (Delegate[])invocationList;

            foreach (Delegate delegateItem in delegateLst)
            {
                var method = "";
                if (delegateItem.Method != null)
                {
                    method = delegateItem.Method.DeclaringType == null ? delegateItem.Method.Name : $"{delegateItem.Method.DeclaringType.FullName}.{delegateItem.Method.Name}";
                }

                DelegateInfo delegateInfo = new DelegateInfo();
                delegateInfo.DeclyHash = delegateItem.Target == null ? "" : delegateItem.Target.GetHashCode().ToString();
                delegateInfo.MethodName = method;

                lstInfo.Add(delegateInfo);
            }

            return lstInfo;
        }

        //获取编号
        private int _id = 0;
        /// <summary>
        /// Pre-increment, so the first value returned is 1. The counter lasts as long as the page
        /// and is never reset, not even by deleting all snapshots.
        /// </summary>
        private int GetId()
        {
            return ++_id;
        }

        //查看详情按钮
        private void btnDetail_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the EventSnapshot of the row it was generated for.
            var mysender = sender as Button;
            EventSnapshot secItem = mysender.DataContext as EventSnapshot;
            if (secItem != null)
            {

                var windowTOs = new PrivotecWindow(false, false);

                var txtTitle = new TextBlock() { Text = secItem.Name, VerticalAlignment=VerticalAlignment.Center };

                windowTOs.SetTitleContent(txtTitle);

                var eventInfoGridControl = new EventInfoGridControl();


                // One row per registration, flattened from type, field and entry. There is no
                // count column, so a handler registered several times appears as several identical
                // rows.
                DataTable dt2 = new DataTable();
                dt2.Columns.Add("类型名称");
                dt2.Columns.Add("委托名称");
                dt2.Columns.Add("注册方法");
                dt2.Columns.Add("方法声明实例");


                foreach (var item in secItem.DelegateDic)
                {
                    foreach (var item2 in item.Value)
                    {
                        foreach (var item3 in item2.Value)
                        {
                            var row2 = dt2.NewRow();
                            row2["类型名称"] = item.Key;
                            row2["委托名称"] = item2.Key;
                            row2["注册方法"] = item3.MethodName;
                            row2["方法声明实例"] = item3.DeclyHash;
                            dt2.Rows.Add(row2);
                        }
                    }
                }
                eventInfoGridControl.InitDataGrid(dt2);
                windowTOs.Content = eventInfoGridControl;
                windowTOs.Show();
            }
        }
    }
}
