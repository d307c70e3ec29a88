// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>柜台类型; 成员名是服务器给出的柜台类型</summary>
    public enum CounterType
    {
        CTP,
    }
}
