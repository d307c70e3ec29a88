// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Sdk
{
    /// <summary>自定义页把事件转给功能的回调</summary>
    public delegate void DiyNotifyEventHandler(DiyEventType type, object sender, EventArgs args);
}
