// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>
    /// 折线上的一个点: 时间(或序号)和值
    /// </summary>
    public struct PolyLinePoint
    {
        public PolyLinePoint(double yValue, DateTime xDateTime)
        {
            YValue = yValue;
            XDateTime = xDateTime;
            XIndex = 0;
        }

        public double YValue { get; set; }
        public DateTime XDateTime { get; set; }
        public int XIndex { get; set; }
    }
}
