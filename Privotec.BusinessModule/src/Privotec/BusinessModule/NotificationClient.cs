/*
 * Manages push notifications through a lazily created shared instance. It sends server lists,
 * switch requests and push-id replies as messages through NetMqCenter, and turns incoming
 * notification payloads into NotifyData raised through NotificationManager.NotifyIncomeFirst on
 * the UI dispatcher. The constructor reads an optional debug section of the config to add a test
 * server to the list Start sends. HandleVerify maps a verification result to the Onlined or
 * Offlined event. Both reply handlers parse JSON and compute an effective time. They clear the
 * popup flag once server time has reached that effective time, and skip type codes the map does
 * not know.
 */
using System;
using System.Collections.Generic;
using Privotec.Core;
using Privotec.MqApi;
using System.Xml.Linq;
using Privotec.Util;
using System.Net.Sockets;
using Privotec.Sdk;
using Privotec.Base;
using System.Windows;
using Jalsavan.Sdk;
using Privotec.Sdk.Misc;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Timers;
using NewProtocol = Jalsavan.Sdk.NewProtocol;

namespace Privotec.BusinessModule
{
    public class NotificationClient
    {
        private static NotificationClient _Current;
        public bool IsDebug { get; private set; } = false;
        private ServerInfo _testinfo;
        private List<ServerInfo> _allInfos = new List<ServerInfo>();
        ServerInfo _currentServer = new ServerInfo();
        /// <summary>
        /// Maps incoming numeric type codes, held as strings, to NotificationTypes constants.
        /// GetType returns NotificationTypes.None for any code not listed, and both reply handlers
        /// drop such items.
        /// </summary>
        public Dictionary<string, int> VoyagerTypesToPrivotec = new Dictionary<string, int>
        {
            { "1",NotificationTypes.PrivotecPush},
            { "2",NotificationTypes.StockWarn},
            { "3",NotificationTypes.RealtimeAnalysis},
            { "4",NotificationTypes.TradeChance},
            { "5",NotificationTypes.SelfStockInfo},
            { "6",NotificationTypes.MustRead},
            { "7",NotificationTypes.HuaCode},
            { "8",NotificationTypes.FutureInformationPush},
            { "9",NotificationTypes.FutureCompanyNotice},
            { "10",NotificationTypes.CommunityMsg},
            { "11",NotificationTypes.SystemMsg}
        };
        /// <summary>
        /// The getter creates the instance on first use. The setter can replace it, including with
        /// null, after which the next get creates a new one.
        /// </summary>
        public static NotificationClient Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new NotificationClient();
                }
                return _Current;
            }
            set
            {
                _Current = value;
            }
        }
        /// <summary>
        /// Expects Debug/NotificationCenter to carry a Debug attribute when present. When that
        /// attribute is exactly "true", Ip and Port must also exist, since their values are read
        /// without a null check.
        /// </summary>
        private NotificationClient()
        {
            XElement node = DataCenter.Current.ConfigXml.Element("Debug");
            XElement subNode;
            if (node != null)
            {
                subNode = node.Element("NotificationCenter");
                if (subNode != null)
                {
                    IsDebug = subNode.Attribute("Debug").Value == "true";
                    if (IsDebug)
                    {
                        var ip = subNode.Attribute("Ip").Value;
                        var port = subNode.Attribute("Port").Value;
                        this._testinfo = new ServerInfo { Ip = ip, Port = port, IsTestServer = true };
                    }
                }
            }
        }

        public event EventHandler Offlined;
        public event EventHandler Onlined;
        /// <summary>
        /// In debug mode the test server is appended to the caller's own list. That same list
        /// object is kept as _allInfos and sent, serialized, as a SetHosts message.
        /// </summary>
        public  void Start(List<ServerInfo> infos)
        {
            if (IsDebug)
            {
                infos.Add(_testinfo);
            }
            _allInfos=infos;
            MessageServers para = new MessageServers { servers = infos };
            MsgData data = new MsgData(HelperMsgType.SetHosts, JsonParser.Instanse.Serialize(para));
            NetMqCenter.Instance.SendMessage(data);
        }
        
        /// <summary>
        /// Only sends the request; the client's record of the current server changes only through
        /// SetCurrentServer.
        /// </summary>
        public void SwitchServer(ServerInfo info)
        {
            var data = new MsgData(HelperMsgType.SwitchServer, JsonParser.Instanse.Serialize(info));
            NetMqCenter.Instance.SendMessage(data);
        }
        public  void SetCurrentServer(ServerInfo info)
        {
            this._currentServer = info;
        }
        public  ServerInfo GetCurrentServer()
        {
            return _currentServer;
        }
        public List<ServerInfo> GetServerInfos()
        {
            return this._allInfos;
        }
        /// <summary>
        /// "none" marks a reply as already sent. The push id is sent once and then replaced, so
        /// later calls with the same data send nothing.
        /// </summary>
        public void SendReply(NotifyData data)
        {
           if(data.PushId != "none")
            {
                NetMqCenter.Instance.SendMessage(new MsgData(HelperMsgType.SendReplyData, data.PushId));
                data.PushId = "none";
            }
        }
        /// <summary>
        /// Raises the event synchronously on the UI thread so handlers can work with WPF objects.
        /// </summary>
        public void HandleVerify(bool sucess)
        {
            if (sucess)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Onlined?.Invoke(this, EventArgs.Empty);
                });

            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Offlined?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        /// <summary>
        /// Handles one system message object. Its protocol field is itself a JSON string and is
        /// parsed a second time for the url, image, times and extra fields. The result uses the
        /// literal type 11 and push id "none", so SendReply never sends anything for it. A missing
        /// field throws, which is caught and logged below.
        /// </summary>
        public void HandleSystemNotificationReply(string replyData)
        {
            try
            {
                bool isNeedPopu = true;
                JsonNode obj = JsonNode.Parse(replyData);
                string title = obj["title"].ToString();
                string content = obj["alert"].ToString();
                string protocol = obj["protocol"].ToString();
                JsonNode protocolObj = JsonNode.Parse(protocol);
                // The server time is read once and used for the popup decision.
                DateTime DetailTime = NewProtocol.DataCenter.ServerTimeV2;
                string jumpUrl = protocolObj["url"].ToString()+"#view_type=desktop_client";
                string imaurl = protocolObj["image_url"].ToString();
                string stringtime = protocolObj["time"].ToString();
                string effectiveTime = protocolObj["effective_time"].ToString();
                DateTime actualtime = Privotec.Sdk.NotificationManager.TimeSpanToDateTime(stringtime);
                long time_num = 0;
                DateTime effectiveDateTime =new DateTime();

                // When effective_time is not a whole number, effectiveDateTime stays at DateTime's
                // default value, so the comparison below is always true and the popup flag becomes
                // false.
                if (long.TryParse(effectiveTime, out time_num))
                {
                   effectiveDateTime = converter.to_datetime(long.Parse(effectiveTime));
                }
                if(DetailTime >= effectiveDateTime)
                {
                    isNeedPopu = false;
                }
                string validTime = protocolObj["valid_time"].ToString();
                string extend1 = protocolObj["function"].ToString();
                string extend2 = protocolObj["expand1"].ToString();
                string extend3 = protocolObj["expand2"].ToString();
                var nofidata = new NotifyData(11, title, content, jumpUrl, actualtime.ToString(), "none", validTime, extend1, extend2, extend3)
                {ImgUrl = imaurl };
                // InvokeAsync queues the event without waiting, unlike the Invoke used in
                // HandleNotificationReply.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    NotificationManager.NotifyIncomeFirst?.Invoke(this, new NotifyIncomeArgs { data = nofidata, IsPopu=isNeedPopu });
                });
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("HandleSystemNotificationReply系统消息处理异常：" + replyData);
                APMLogger.AddQuoteExceptionAndLocal(ex, "NotificationClient.HandleNotificationReply");
            }
        }

        /// <summary>
        /// Protocol holds a JSON array, and aid selects how it is handled. For "4001", item urls
        /// get the desktop-client fragment, type "1" becomes "8", and stock warning, trade chance
        /// and self-stock info items are skipped. For "4002", urls are kept as they are and any
        /// mapped type is accepted. Any other aid raises nothing. Every item carries the message's
        /// push id for SendReply. An exception stops the remaining items, but items already raised
        /// stay raised.
        /// </summary>
        public void HandleNotificationReply(MessageData replyData)
        {
            try
            {
                List<string> pushids = new List<string>();
                DateTime DetailTime = NewProtocol.DataCenter.ServerTimeV2;
                var pushId = replyData.Pushid;
                pushids.Add(pushId);
                var aid = replyData.Aid;
                var protocal = replyData.Protocol;
                JsonNode jsonArray = JsonNode.Parse(protocal);
                bool isNeedPopu = true;
                if (aid == "4001")
                {
                    foreach (JsonNode obj in jsonArray.AsArray())
                    {
                        // Reset for each item so one item's cleared popup flag does not carry over
                        // to the next.
                        isNeedPopu = true;
                        string type = obj["type"].ToString();
                        string title = obj["title"].ToString();
                        string content = obj["message"].ToString();
                        string jumpUrl =obj["url"].ToString()+"#view_type=desktop_client";
                        string imaurl = obj["imageurl"].ToString();
                        string stringtime = obj["time"].ToString();
                        string effectiveTime = obj["effectivetime"].ToString();
                        DateTime actualtime = Privotec.Sdk.NotificationManager.TimeSpanToDateTime(stringtime);
                        long time_num = 0;
                        DateTime effectiveDateTime =new DateTime();
                        if (long.TryParse(effectiveTime, out time_num))
                        {
                            effectiveDateTime = converter.to_datetime(long.Parse(effectiveTime));
                        }
                        if (DetailTime >= effectiveDateTime)
                        {
                            isNeedPopu = false;
                        }
                        string validTime = obj["validTime"].ToString();
                        string extend1 = obj["function"].ToString();
                        string extend2 = obj["expand1"].ToString();
                        string extend3 = obj["expand2"].ToString();
                        if (type == "1") type = "8";//老实时盘角色消息对应新期货资讯
                        int typeasnum = GetType(type);
                        if (typeasnum == NotificationTypes.None) continue;
                        // These three types are not raised from the 4001 path, even though GetType
                        // maps them.
                        if (typeasnum.Equals(NotificationTypes.StockWarn) || typeasnum.Equals(NotificationTypes.TradeChance) || typeasnum.Equals(NotificationTypes.SelfStockInfo)) continue;

                        var nofidata = new NotifyData(typeasnum, title, content, jumpUrl, actualtime.ToString(), pushId, validTime, extend1, extend2, extend3)
                        { ImgUrl = imaurl };
                        // Invoke blocks until the handler has run, so items are delivered one by
                        // one in array order.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            NotificationManager.NotifyIncomeFirst?.Invoke(this, new NotifyIncomeArgs { data = nofidata, IsPopu = isNeedPopu});
                        });
                    }
                }
                else if (aid == "4002")
                {
                    // Follows the same steps as the 4001 branch except that the url is used
                    // unchanged and no types are remapped or excluded.
                    foreach (JsonNode obj in jsonArray.AsArray())
                    {
                        isNeedPopu = true;
                        string type = obj["type"].ToString();
                        string title = obj["title"].ToString();
                        string content = obj["message"].ToString();
                        string jumpUrl = obj["url"].ToString();
                        string imaurl = obj["imageurl"].ToString();
                        string stringtime = obj["time"].ToString();
                        string effectiveTime = obj["effectivetime"].ToString();
                        DateTime actualtime = Privotec.Sdk.NotificationManager.TimeSpanToDateTime(stringtime);
                        long time_num = 0;
                        DateTime effectiveDateTime = new DateTime();
                        if (long.TryParse(effectiveTime, out time_num))
                        {
                            effectiveDateTime = converter.to_datetime(long.Parse(effectiveTime));
                        }
                        if (DetailTime >= effectiveDateTime)
                        {
                            isNeedPopu = false;
                        }
                        string validTime = obj["validTime"].ToString();
                        string extend1 = obj["function"].ToString();
                        string extend2 = obj["expand1"].ToString();
                        string extend3 = obj["expand2"].ToString();
                        int typeasnum = GetType(type);
                        if (typeasnum == NotificationTypes.None) continue;
                        var nofidata = new NotifyData(typeasnum, title, content, jumpUrl, actualtime.ToString(), pushId, validTime, extend1, extend2, extend3)
                        { ImgUrl = imaurl };
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            NotificationManager.NotifyIncomeFirst?.Invoke(this, new NotifyIncomeArgs { data = nofidata, IsPopu = isNeedPopu });
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError($"HandleNotificationReply消息处理异常：{replyData.Aid},{replyData.Pushid},{replyData.Protocol}");
                APMLogger.AddQuoteExceptionAndLocal(ex, "NotificationClient.HandleNotificationReply");
            }
        }
        /// <summary>
        /// Looks up the type code and falls back to None; for example, "8" gives
        /// FutureInformationPush and "12" gives None.
        /// </summary>
        private int GetType(string type)
        {
            if (this.VoyagerTypesToPrivotec.ContainsKey(type))
                return this.VoyagerTypesToPrivotec[type];
            else
                return NotificationTypes.None;
        }

    }

}
