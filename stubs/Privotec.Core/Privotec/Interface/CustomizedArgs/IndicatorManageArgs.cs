// Stand-in for the maker's framework: only the members the program calls.
using System;
using Privotec.Core;

namespace Privotec.Interface.CustomizedArgs
{
    /// <summary>
    /// 打开指标管理窗口: 发起者, 页面, 周期
    /// </summary>
    public class IndicatorManageArgs : EventArgs
    {
        public IndicatorManageArgs(object owner, string pageName, Period period)
        {
        }
    }
}
