// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Sdk
{
    /// <summary>
    /// 消息设置界面的开关变化
    /// </summary>
    public class NotifyUiArgs : EventArgs
    {
        public string UiPath { get; set; }

        public bool IsChecked { get; set; }
    }
}
