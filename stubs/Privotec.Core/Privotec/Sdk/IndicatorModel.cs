// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 一个指标的定义: 标识, 名字, 参数和线样式(JSON: 列表, 或按周期分组的字典), 模板指标的父指标
    /// </summary>
    public class IndicatorModel
    {
        public string IndicatorId { get; set; }
        public string IndicatorName { get; set; }
        public string ParentId { get; set; }
        public bool IsMain { get; set; }


        /// <summary>
        /// 多日线指标
        /// </summary>
        public bool IsMultiDay { get; set; }
        public string Params { get; set; }
        public string LineStyles { get; set; }
    }
}
