// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface.Axis
{
    /// <summary>
    /// 连续Y轴: 值在 min_value..max_value 中的比例; 百分比模式下轴的范围是相对基准值的涨跌幅(%)
    /// </summary>
    public class ContinousAxis<T>
    {
        public double min_value { get; set; }
        public double max_value { get; set; }

        public double ConvertValueToRatio(double value)
        {
            var span = max_value - min_value;
            if (span == 0 || double.IsNaN(span)) return double.NaN;
            return (value - min_value) / span;
        }

        public double ConvertValueToRatio(double value, double baseValue, bool isPercentage)
        {
            if (!isPercentage) return ConvertValueToRatio(value);
            if (baseValue == 0 || double.IsNaN(baseValue)) return double.NaN;
            return ConvertValueToRatio((value - baseValue) / baseValue * 100);
        }

        public double ConvertRatioToPrice(double ratio)
        {
            return min_value + (max_value - min_value) * ratio;
        }
    }
}
