// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>
    /// 一根柱子: 时间和起止值
    /// </summary>
    public class ColumnPonit
    {
        public DateTime date_time { get; set; }
        public double beginValue { get; set; }
        public double endValue { get; set; }
    }
}
