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

        /// <summary>是否显示副图区</summary>
        public bool IsShowIndicatorPanel { get; set; } = true;

        /// <summary>K线类型名, 如 AverageKLine, SolidKLine, AmericanLine, BaseLineMap, LinearMap; 空为普通K线</summary>
        public string KLineTypeName { get; set; }

        /// <summary>K线倒计时</summary>
        public CountDownConfig CountDown { get; set; } = new CountDownConfig();
    }
}
