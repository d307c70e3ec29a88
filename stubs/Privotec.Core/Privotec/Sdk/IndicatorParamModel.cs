// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 指标的一个参数: 名字, 默认值, 取值范围
    /// </summary>
    public class IndicatorParamModel
    {
        public string ParamName { get; set; }
        public double Default { get; set; }
        public double Low { get; set; }
        public double High { get; set; }
    }
}
