// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>柜台的扩展设置</summary>
    public class CounterEx
    {
    }
}
