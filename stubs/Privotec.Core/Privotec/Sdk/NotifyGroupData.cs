// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk
{
    /// <summary>
    /// 一个分类的消息
    /// </summary>
    public class NotifyGroupData
    {
        public int GroupType { get; set; }

        public List<NotifyData> DataList { get; } = new List<NotifyData>();
    }
}
