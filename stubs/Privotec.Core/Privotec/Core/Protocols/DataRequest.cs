// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 发往行情数据中心的一次请求: 请求名和参数; Parameters 是请求报文里的键值参数
    /// </summary>
    public class DataRequest
    {
        public DataRequest(string name, params object[] args)
        {
            Name = name;
            Args = args ?? new object[0];
        }

        public string Name { get; }

        /// <summary>请求附带的 JSON 正文; 没有为 null</summary>
        public string JsonString { get; set; }

        private string _requestString;

        /// <summary>请求报文; 没有给出时由请求名和参数组成. 给出的报文里 "键=值" (以 &amp; 分隔) 的各项记入 Parameters</summary>
        public string RequestString
        {
            get => _requestString ?? (Args.Length == 0 ? Name : Name + " " + string.Join(",", Args));
            set
            {
                _requestString = value;
                foreach (var part in (value ?? string.Empty).Split('&'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0)
                    {
                        Parameters[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
                    }
                }
            }
        }

        public object[] Args { get; }

        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public RequestStatus Status { get; } = new RequestStatus();
    }
}
