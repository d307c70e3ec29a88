// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    public interface ITrendChartGroupSettable
    {
        /// <summary>
        /// 支持多日分时
        /// </summary>
        bool IsSupportMultipleTrend { get; set; }
    }
}
