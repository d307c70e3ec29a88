// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using Flight.Base;
using Privotec.Core;

namespace Privotec.Sdk
{
    /// <summary>跨窗口联动分组: 每组当前的合约、交易账户和品种类别</summary>
    public class LinkageManager
    {
        private static readonly LinkageManager _instance = new LinkageManager();

        public static LinkageManager GetInstance() => _instance;

        public Dictionary<string, Security> GroupSecurityDic { get; } = new Dictionary<string, Security>();

        public Dictionary<string, Tuple<BrokerAccount, string>> GroupTradeAccountDic { get; } = new Dictionary<string, Tuple<BrokerAccount, string>>();

        public Dictionary<string, ProductClass> GroupProductClassDic { get; } = new Dictionary<string, ProductClass>();
    }
}
