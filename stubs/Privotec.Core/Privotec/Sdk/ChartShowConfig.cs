// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 图表显示设置
    /// </summary>
    public class ChartShowConfig
    {
        /// <summary>涨跌幅计算方式, 见 RiseType.RiseFallModeType</summary>
        public int RiseAndFallMode { get; set; }
    }
}
