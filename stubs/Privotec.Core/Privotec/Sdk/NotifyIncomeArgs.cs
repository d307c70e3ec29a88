// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Sdk
{
    public class NotifyIncomeArgs : EventArgs
    {
        public NotifyData data { get; set; }

        /// <summary>
        /// 是否弹窗
        /// </summary>
        public bool IsPopu { get; set; }
    }
}
