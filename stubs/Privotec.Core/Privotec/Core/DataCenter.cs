// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Privotec.Core.Auth.V1;
using Privotec.Core.Protocols;
using Privotec.Util;

namespace Privotec.Core
{
    /// <summary>
    /// 行情数据中心的客户端. 这里没有真正的行情服务器: 一次运行(或测试)可以在 Server 上给出应答,
    /// 没给出(或应答为 null)时就像服务器连不上一样, 以超时应答返回.
    /// </summary>
    public class DataCenter
    {
        public static DataCenter Current { get; } = new DataCenter();

        /// <summary>按请求给出应答正文; null 表示服务器不可达</summary>
        public Func<DataRequest, byte[]> Server { get; set; }

        /// <summary>服务器时间(没有服务器校时, 用本机时钟)</summary>
        public DateTime ServerTimeV2 => DateTime.Now;

        /// <summary>服务器推送的市场初始化消息</summary>
        public event Action<DataResponse> MarketInitial;

        /// <summary>把一条服务器推送的市场初始化消息交给订阅者</summary>
        public void RaiseMarketInitial(DataResponse response) => MarketInitial?.Invoke(response);

        /// <summary>发出请求: 先报 Requested, 取到应答正文后由调用者报 Responsed</summary>
        private byte[] Ask(DataRequest request)
        {
            Requested?.Invoke(request);
            var server = Server;
            return server == null ? null : server(request);
        }

        private int _lastInstance;

        /// <summary>发出请求并取应答: 每个请求一个实例号 (V3 请求记在 instid), 应答带同一实例号</summary>
        private T Answer<T>(DataRequest request, Func<byte[], T> make) where T : DataResponse
        {
            int instance = Interlocked.Increment(ref _lastInstance);
            request.Parameters[request is DataRequestV3 ? "instid" : "instance"] = instance.ToString();
            var response = make(Ask(request));
            response.Request = request;
            response.InstanceID = instance;
            Responsed?.Invoke(response);
            return response;
        }

        internal Task<DataResponseV2> V2(string name, params object[] args) => Task.Run(() => Answer(new DataRequestV2(name, new RequestType(new RequestTypeInfo(name, false)), args), body => new DataResponseV2(body)));

        private Task<DataResponseV3> V3(string name, params object[] args) => Task.Run(() => Answer(new DataRequestV3(name, args), body => new DataResponseV3(body)));

        /// <summary>发出一个请求 (请求报文)</summary>
        public event Action<DataRequest> Requested;

        /// <summary>收到一个请求的应答</summary>
        public event Action<DataResponse> Responsed;

        /// <summary>收到一个推送</summary>
        public event Action<DataResponse> Pushed;

        /// <summary>按请求报文发 V2 请求</summary>
        public Task<DataResponseV2> RequestV2(string requestString) => Task.Run(() => Answer(new DataRequestV2 { RequestString = requestString }, body => new DataResponseV2(body)));

        /// <summary>按请求报文发 V3 请求</summary>
        public Task<DataResponseV3> RequestV3(string requestString) => Task.Run(() => Answer(new DataRequestV3(nameof(RequestV3)) { RequestString = requestString }, body => new DataResponseV3(body)));

        private readonly List<(DataRequest request, DataPushJob job)> _pushJobs = new List<(DataRequest, DataPushJob)>();

        /// <summary>
        /// 按请求报文订阅推送. 服务器不可达 (没给 Server 或订阅没有应答) 时订阅是坏的;
        /// 否则之后由 Push 把服务器推来的消息交给订阅
        /// </summary>
        public DataPushJob SubscribeDataV2Async(string requestString)
        {
            var request = new DataRequestV2(nameof(SubscribeDataV2Async), new RequestType(new RequestTypeInfo("订阅", true))) { RequestString = requestString };
            var response = Answer(request, body => new DataResponseV2(body));
            var job = new DataPushJob(response.IsBad);
            if (!job.IsBad)
            {
                lock (_pushJobs)
                {
                    _pushJobs.Add((request, job));
                }
            }
            return job;
        }

        /// <summary>
        /// 服务器推来一条消息: 报 Pushed, 并交给请求报文相同且未停止的订阅
        /// </summary>
        public void Push(string requestString, byte[] body)
        {
            var response = new DataResponseV2(body) { IsPushResponse = true };
            Pushed?.Invoke(response);
            List<DataPushJob> jobs;
            lock (_pushJobs)
            {
                _pushJobs.RemoveAll(j => j.job.IsStopped);
                jobs = _pushJobs.FindAll(j => j.request.RequestString == requestString).ConvertAll(j => j.job);
            }
            foreach (var job in jobs)
            {
                job.RaisePushed(response);
            }
        }

        /// <summary>v2 协议的行情服务器分组 (这里没有服务器列表)</summary>
        public List<DataServerGroup> ServerGroupsV2 { get; } = new List<DataServerGroup>();

        /// <summary>v3 协议的行情服务器分组 (这里没有服务器列表)</summary>
        public List<DataServerGroup> ServerGroupsV3 { get; } = new List<DataServerGroup>();

        /// <summary>行情在线</summary>
        public bool IsOnline => IsM_hqMainOnlined;

        /// <summary>行情掉线</summary>
        public event Action Offlined;

        /// <summary>按关键字查询证券 (代码或拼音)</summary>
        public Task<DataResponseV2> RequestQuerySecuritiesV2(string queryKey) => V2(nameof(RequestQuerySecuritiesV2), queryKey);

        /// <summary>当前全部行情会话; 这里没有连上的会话</summary>
        public List<IDataSession> CurrentAllSessions { get; } = new List<IDataSession>();

        /// <summary>按服务标签找在线会话; 没有连上的会话</summary>
        public IDataSession FindSessionByTags(string tags) => null;

        /// <summary>手动切换到指定服务器: 这里连不上任何服务器</summary>
        public Task<ResultInfo> ManuSwitchSession(string tags, IPEndPoint endPoint) => Task.FromResult(new ResultInfo(-1, "服务器不可达"));

        public Task<DataResponseV2> RequestRealtimeV2(List<Security> securities, List<QuoteField> fields) => V2(nameof(RequestRealtimeV2), securities, fields);

        /// <summary>单个证券的实时行情</summary>
        public Task<DataResponseV2> RequestRealtimeV2(Security security, List<QuoteField> fields) => RequestRealtimeV2(new List<Security> { security }, fields);

        public Task<DataResponseV2> RequestMarketSecurityListV2(Market market, QuoteField sort = null) => V2(nameof(RequestMarketSecurityListV2), market, sort);

        public Task<DataResponseV2> RequestSortedSecuritiesV2(List<Security> securities, SortArgs args) => V2(nameof(RequestSortedSecuritiesV2), securities, args);

        public Task<DataResponseV2> RequestSortedCollectionV2(string blockId, SortArgs args) => V2(nameof(RequestSortedCollectionV2), blockId, args);

        public Task<DataResponseV2> RequestMarketIniFileV2(Market market, int version) => V2(nameof(RequestMarketIniFileV2), market, version);

        public Task<DataResponseV2> RequestTrendV2(int type, Security security, string date, List<QuoteField> fields) => V2(nameof(RequestTrendV2), type, security, date, fields);

        public Task<DataResponseV2> RequestMarketCheck(string market, string timeIndex) => V2(nameof(RequestMarketCheck), market, timeIndex);

        public Task<DataResponseV3> RequestDiyArbitrageListAsyncV3() => V3(nameof(RequestDiyArbitrageListAsyncV3));

        public Task<DataResponseV3> AddDiyArbitrageAsyncV3(string prefixExpression, string name, uint digits) => V3(nameof(AddDiyArbitrageAsyncV3), prefixExpression, name, digits);

        public Task<DataResponseV3> ModifyDiyArbitrageAsyncV3(string code, string prefixExpression, string name, uint digits) => V3(nameof(ModifyDiyArbitrageAsyncV3), code, prefixExpression, name, digits);

        public Task<DataResponseV3> DeleteDiyArbitrageAsyncV3(string code) => V3(nameof(DeleteDiyArbitrageAsyncV3), code);

        /// <summary>程序目录下 config/config.xml 的根元素</summary>
        public XElement ConfigXml => XDocument.Load(Path.Combine(ApplicationHelper.BaseDirectory, "config", "config.xml")).Root;

        /// <summary>登录得到的凭证, 行情会话用它上线</summary>
        public AuthTokenV1 UserToken { get; set; }

        /// <summary>主行情会话在线</summary>
        public bool IsM_hqMainOnlined { get; private set; }

        /// <summary>期货行情会话在线: 与主行情会话一起上线和掉线</summary>
        public bool IsM_hqViceOnlined { get; private set; }

        public bool IsSessionLock { get; set; }

        public event Action Onlined;

        /// <summary>会话上线 (true) 或掉线 (false), 提示重连</summary>
        public event Action<bool> NotifyReconnetTip;

        /// <summary>账号在别处登录, 被服务器踢下线</summary>
        public event Action<string> KickUsers;

        /// <summary>
        /// 用 UserToken 上线行情会话: 有凭证且本次运行给出了 Server 才连得上
        /// </summary>
        public Task<bool> TryStartAsync()
        {
            bool online = UserToken != null && Server != null;
            IsM_hqMainOnlined = online;
            IsM_hqViceOnlined = online;
            if (online)
            {
                Onlined?.Invoke();
                NotifyReconnetTip?.Invoke(true);
            }
            return Task.FromResult(online);
        }

        public void StartSessionMonitor()
        {
        }

        public void CloseAllOnlineSession()
        {
            bool wasOnline = IsM_hqMainOnlined;
            IsM_hqMainOnlined = false;
            IsM_hqViceOnlined = false;
            if (wasOnline)
            {
                NotifyReconnetTip?.Invoke(false);
                Offlined?.Invoke();
            }
        }
    }
}
