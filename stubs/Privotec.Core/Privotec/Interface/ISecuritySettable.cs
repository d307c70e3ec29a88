// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Core;

namespace Privotec.Interface
{
    /// <summary>
    /// 显示一个合约的控件
    /// </summary>
    public interface ISecuritySettable
    {
        Security security { get; set; }
    }
}
