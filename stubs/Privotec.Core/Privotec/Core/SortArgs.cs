// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 排序请求参数: 起始位置、条数(0 为全部)、方向和排序字段
    /// </summary>
    public class SortArgs
    {
        public SortArgs(int start, int count, SortOrder order, QuoteField field)
        {
            Start = start;
            Count = count;
            Order = order;
            Field = field;
        }

        public int Start { get; }

        public int Count { get; }

        public SortOrder Order { get; }

        public QuoteField Field { get; }

        public SortOrder order => Order;

        public QuoteField sort_by => Field;
    }
}
