// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.DataModel
{
    /// <summary>用户操作记录</summary>
    public class UserRecordHistory
    {
    }
}
