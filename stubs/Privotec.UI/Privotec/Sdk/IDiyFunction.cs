// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Privotec.Sdk
{
    /// <summary>挂到自定义页上的功能: 声明要收的事件, 由页面转发</summary>
    public interface IDiyFunction
    {
        IEnumerable<DiyEventType> NeededEvents { get; }

        /// <summary>功能所在的标签控件</summary>
        TabControl TabControlContainer { get; set; }

        void OnNotifyCustomEvent(DiyEventType type, object sender, EventArgs args);
    }
}
