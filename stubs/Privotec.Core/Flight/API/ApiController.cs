// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Flight.API
{
    /// <summary>
    /// 与交易进程通信. 这里没有交易进程: 发出的消息记在 SentMessages 里
    /// </summary>
    public class ApiController
    {
        public static ApiController Instance { get; } = new ApiController();

        public List<KeyValuePair<MsgType, string>> SentMessages { get; } = new List<KeyValuePair<MsgType, string>>();

        /// <summary>当前产品类型, 由程序启动时设置</summary>
        public ProductType ProductType { get; set; }

        /// <summary>交易模块回传消息的回调</summary>
        public Action<int, string> ReceiveDllMsgAction { get; set; }

        /// <summary>启动交易模块的参数(形如 key=value); 没有交易模块, 参数无处可交</summary>
        public void Init(string[] args)
        {
        }

        /// <summary>
        /// 通知交易模块; 没有交易模块时只记下消息, 不会有回音
        /// </summary>
        public Task NotifyReciveDllMsgAsync(int msgType, string message)
        {
            return SendAsync((MsgType)msgType, message);
        }

        public Task SendAsync(MsgType msgType, string message)
        {
            lock (SentMessages)
            {
                SentMessages.Add(new KeyValuePair<MsgType, string>(msgType, message));
            }
            return Task.CompletedTask;
        }
    }
}
