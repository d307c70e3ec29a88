// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 挂在图表上的功能组件: 声明要收的事件, 接收图表的通知, 也可以通知图表
    /// </summary>
    public interface IChartFunction
    {
        IEnumerable<EventType> NeededEvents { get; }

        event ChartHostEventHandler NotifyHostEvent;

        void OnNotifyCustomizedEvent(EventType type, System.EventArgs args);

        void RegistComponent();
    }
}
