/*
 * A small status button shows whether the data center connection is up. Clicking it opens a menu
 * of data server groups and their addresses, where the user can switch servers by hand. Onlined
 * and Offlined events from NewProtocol.DataCenter only start a one-second timer; its tick stops
 * the timer and reads IsOnline to choose the connected or disconnected icon and tooltip. The menu
 * is built on the first click: each group adds a header item named by its service tags, then one
 * checkable item per address. Each address item pings its address when shown and asks for a
 * session switch when clicked. Dispose removes the two data center handlers.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;
using Jalsavan.Sdk;
using Privotec.Sdk;
using Jalsavan.Sdk.Protocols;
using System.Collections.Generic;
using System.Linq;
using NewProtocol = Jalsavan.Sdk.NewProtocol;

namespace Privotec.BusinessModule
{
    public class NetworkStatusIcon : UserControl, IDisposable
    {
        /// <summary>
        /// Links an address menu item to the group it came from. It is stored in the item's Tag so
        /// UpdateConnectionCheckStatus can compare the address with the connected endpoint.
        /// </summary>
        public class ServerMenuItemInfo
        {
            public DataServerGroup ServerGroup { get; set; }
            public IPAddress IpAddress { get; set; }
        }

        /// <summary>
        /// Acts as a one-shot delay, because each tick stops it. The connection events and manual
        /// switches both start it, and the icon refresh happens one tick later.
        /// </summary>
        private DispatcherTimer _switchServerTimer = new DispatcherTimer();

        private PrivotecIcon _connectedIcon;
        private PrivotecIconConst _disconnectedIcon;
        private TransparentButton _iconButton;
        private ContextMenu _networkMenu;

        /// <summary>
        /// Starts with the connected icon until the first tick reads the real state. It subscribes
        /// to static data center events, so Dispose must be called to release this control from
        /// them.
        /// </summary>
        public NetworkStatusIcon()
        {
            this._connectedIcon = new PrivotecIcon("DrawingGroup.Connected");
            this._disconnectedIcon = new PrivotecIconConst("DrawingGroup.Disconnected");

            this._iconButton = new TransparentButton
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Height = 22,
                Width = 22,
                Padding = new Thickness(3, 2, 3, 0),
                Margin = new Thickness(2, 0, 2, 0),
            };

            // Only the interval and Tick handler are set here; the timer first runs after an
            // Onlined or Offlined event or a manual switch.
            this.InitSwitchServerTimer();

            this._iconButton.Content = this._connectedIcon;
            this._iconButton.Click += IconButton_Click;

            this.Content = this._iconButton;

            NewProtocol.DataCenter.Onlined += OnLined;
            NewProtocol.DataCenter.Offlined += OnOffLined;

            Cursor = System.Windows.Input.Cursors.Hand;
        }

        /// <summary>
        /// Creates one ContextMenu lazily and reuses it. Giving it the application's resources lets
        /// resource lookups from its items resolve, since a context menu opens in its own popup
        /// tree.
        /// </summary>
        private ContextMenu MakeNetworkMenu()
        {
            if (this._networkMenu == null)
            {
                this._networkMenu = new ContextMenu();
                this._networkMenu.Resources = Application.Current.Resources;
                // Recomputes the check marks each time the menu opens, so they follow switches
                // made since the menu was built.
                this._networkMenu.Opened += (sender, e) =>
                {
                    this.UpdateConnectionCheckStatus(this._networkMenu);
                };
            }
            return this._networkMenu;
        }

        /// <summary>
        /// A left click does not open a ContextMenu by itself, so the menu is built if needed and
        /// opened in code.
        /// </summary>
        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            this.CreateContextMenu();
            this.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// The server group lists are read only on a call made while ContextMenu is null, so later
        /// calls reuse the items built the first time.
        /// </summary>
        private void CreateContextMenu()
        {
            if (this.ContextMenu == null)
            {
                var new_items = MakeDataServerGroupMenu("v2 默认服务", NewProtocol.DataCenter.ServerGroupsV2);
                var five_items = MakeDataServerGroupMenu("v3 默认服务", NewProtocol.DataCenter.ServerGroupsV3);
                IEnumerable<MenuItem> display_items = new_items;
                // Both lists are always built, but the V3 groups are shown after the V2 groups
                // only for inner users.
                if (Privotec.Util.InnerUser.IsInner())
                {
                    display_items = new_items.Concat(five_items);
                }
                this.ContextMenu = this.MakeNetworkMenu();
                foreach (var item in display_items)
                {
                    this.ContextMenu.Items.Add(item);
                }
                this.UpdateConnectionCheckStatus(this.ContextMenu);
            }
        }

        /// <summary>
        /// Does not change the icon directly: it logs the event and starts the timer on the UI
        /// thread, and the tick picks the icon from IsOnline.
        /// </summary>
        private void OnOffLined()
        {
            Dispatcher.Invoke(() =>
            {
                LogHelper.Quote.LogInfo(" 收到 NewProtocol.DataCenter.Offlined 事件");
                _switchServerTimer.Start();
            });
        }
        /// <summary>
        /// Same deferral as OnOffLined, without the log line. The icon depends on IsOnline at tick
        /// time, not on which event arrived.
        /// </summary>
        private void OnLined()
        {
            Dispatcher.Invoke(() =>
            {
                _switchServerTimer.Start();
            });
        }
        private void UpdateConnectionCheckStatus(ContextMenu networkMenu)
        {
            IDataSession session = null;
            foreach (MenuItem item in networkMenu.Items)
            {
                var session1 = NewProtocol.DataCenter.FindSessionByTags(item.Header as string);

                if (session1 != null)
                {
                    session = session1;
                    continue;
                }

                if (!(item.Tag is ServerMenuItemInfo info))
                {
                    continue;
                }

                if (session != null && session.ConnectedEndPoint != null && info.IpAddress.Equals(session.ConnectedEndPoint.Address))
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Does the same check-mark refresh as the Opened handler set in MakeNetworkMenu, but for
        /// whatever menu ContextMenu currently holds.
        /// </summary>
        private void HandleContextMenuOpened(object sender, RoutedEventArgs e)
        {
            this.UpdateConnectionCheckStatus(this.ContextMenu);
        }

        /// <summary>
        /// Returns a flat list: each group's header item followed by its address items, in the
        /// order UpdateConnectionCheckStatus expects. A null group list gives an empty list. An
        /// exception stops building and returns the items made so far.
        /// </summary>
        private List<MenuItem> MakeDataServerGroupMenu(string default_name, IList<DataServerGroup> server_groups)
        {
            List<MenuItem> items = new List<MenuItem>();
            try
            {
                if (server_groups != null)
                {
                    var index = 0;
                    foreach (var server_group in server_groups)
                    {
                        // The comma-joined tags are the header text and also the key passed to
                        // FindSessionByTags and ManuSwitchSession; e.g. tags "sh" and "sz" give
                        // "sh,sz". A group with no tags uses default_name.
                        var tag_string = string.Join(",", server_group.ServiceTags);
                        if (string.IsNullOrEmpty(tag_string))
                        {
                            tag_string = default_name;
                        }

                        var header = new MenuItem() { Header = tag_string };
                        // Headers are not checkable and are drawn with the unchanged-data brush to
                        // set them apart from the address items.
                        header.SetForegroundKey(BrushKeys.DataUnchanged);

                        items.Add(header);

                        foreach (var ip_address in server_group.AddressList)
                        {
                            var item_info = new ServerMenuItemInfo()
                            {
                                ServerGroup = server_group,
                                IpAddress = ip_address
                            };
                            var ip_item = new MenuItem()
                            {
                                Header = ip_address.ToString(),
                                Tag = item_info,
                                IsCheckable = true
                            };
                            // Every time the menu shows this item, it is relabelled as testing and
                            // pinged again. On success the label becomes the address, a speed
                            // grade and the round-trip time: under 100 ms is fast, under 500 ms
                            // medium, otherwise slow. For example, 230 ms shows medium and 230 ms.
                            // A non-success status or any exception shows no response.
                            ip_item.IsVisibleChanged += async (sender, e) =>
                            {
                                if ((Boolean)e.NewValue)
                                {
                                    var ip_str = ip_address.ToString();
                                    ip_item.Header = ip_str + "  测速中";
                                    Ping ping = new Ping();
                                    try
                                    {
                                        PingReply ping_reply = await ping.SendPingAsync(ip_address);
                                        if (ping_reply.Status == IPStatus.Success)
                                        {
                                            long pv = ping_reply.RoundtripTime;
                                            string pv_level = string.Empty;
                                            if (pv < 100)
                                            {
                                                pv_level = "快";
                                            }

                                            else if (pv < 500)
                                            {
                                                pv_level = "中";
                                            }

                                            else if (pv >= 500)
                                            {
                                                pv_level = "慢";
                                            }


                                            ip_item.Header = $"{ip_str} {pv_level} {ping_reply.RoundtripTime} ms";
                                        }
                                        else
                                        {
                                            ip_item.Header = ip_str + " 无响应";
                                        }
                                    }
                                    catch
                                    {
                                        ip_item.Header = ip_str + " 无响应";
                                    }
                                    finally
                                    {
                                        ping.Dispose();
                                    }
                                }
                            };
                            // Stops the timer so no tick refreshes the icon during the switch,
                            // then requests a switch of this group's session to this address on
                            // the group's port. It checks the item only when the result reports
                            // success, and restarts the timer so the icon reflects the outcome one
                            // second later.
                            ip_item.Click += async (sender, e) =>
                            {
                                _switchServerTimer.Stop();

                                LogHelper.Quote.LogInfo($"手动切换站点");
                                // 强制切换至指定的 ip 地址

                                var result = await NewProtocol.DataCenter.ManuSwitchSession(tag_string, new IPEndPoint(ip_address, (int)server_group.Port));
                                if (result != null && result.IsSuccess)
                                {
                                    ip_item.IsChecked = true;
                                }

                                _switchServerTimer.Start();
                            };
                            items.Add(ip_item);
                        }

                        //一期 不内部用户就显示第一组
                        index++;
                        if (!Util.InnerUser.IsInner())
                        {
                            if (ProductInfo.Current.ProductId == "PrivotecFuturePro")
                            {
                                if (index == 2)
                                    break;
                            }
                            else
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }
            return items;
        }
        /// <summary>
        /// 网络连接成功，显示网络已连接
        /// </summary>
        private void ShowOnline()
        {
            this._iconButton.Content = this._connectedIcon;
            this.ToolTip = "网络已连接";
        }

        /// <summary>
        /// 网络连接失败，显示网络未连接
        /// </summary>
        private void ShowOffline()
        {
            this._iconButton.Content = this._disconnectedIcon;
            this.ToolTip = "网络未连接";
        }

        /// <summary>
        /// Each call adds another Tick handler; the constructor already calls it once.
        /// </summary>
        public void InitSwitchServerTimer()
        {
            this._switchServerTimer.Interval = new TimeSpan(0, 0, 0, 1);
            this._switchServerTimer.Tick += SwitchServerTimer_Tick;
        }

        /// <summary>
        /// Stopping on every tick means each Start gives exactly one icon refresh.
        /// </summary>
        private void SwitchServerTimer_Tick(object sender, EventArgs e)
        {
            LogHelper.Quote.LogInfo($"NewProtocol.DataCenter.IsOnline={NewProtocol.DataCenter.IsOnline}");
            _switchServerTimer.Stop();
            if (NewProtocol.DataCenter.IsOnline)
            {
                this.ShowOnline();
            }
            else
            {
                this.ShowOffline();
            }
        }

        /// <summary>
        /// Detaches the two static data center handlers added in the constructor so the data center
        /// no longer references this control.
        /// </summary>
        public void Dispose()
        {
            NewProtocol.DataCenter.Onlined-=OnLined;
            NewProtocol.DataCenter.Offlined -= OnOffLined;
        }
    }
}
