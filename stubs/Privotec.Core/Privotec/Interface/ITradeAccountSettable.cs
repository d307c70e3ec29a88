// Stand-in for the maker's framework: only the members the program calls.
using Flight.Base;

namespace Privotec.Interface
{
    /// <summary>可设置交易账户(及账户分组)的组件</summary>
    public interface ITradeAccountSettable
    {
        void SetTradeAccount(BrokerAccount account, string group);
    }
}
