// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>
    /// 图表通知功能组件的自定义事件
    /// </summary>
    public delegate void ChartNotifyEventHandler(EventType type, EventArgs args);
}
