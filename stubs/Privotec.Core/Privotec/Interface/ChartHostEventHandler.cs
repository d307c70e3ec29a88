// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>
    /// 功能组件通知它所在图表的事件
    /// </summary>
    public delegate void ChartHostEventHandler(EventType type, object sender, EventArgs e);
}
