// Stand-in for the maker's framework: only the members the program calls.
using System.ComponentModel;

namespace Privotec.Sdk.Community
{
    /// <summary>社区窗口的种类(描述是窗口标识)</summary>
    public enum ComunityWindowType
    {
        [Description("futures")]
        Futures,
    }
}
