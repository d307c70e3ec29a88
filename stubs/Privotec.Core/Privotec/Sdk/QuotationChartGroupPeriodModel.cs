// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 图表组当前周期(JSON 保存): 周期编号和名字
    /// </summary>
    public class QuotationChartGroupPeriodModel
    {
        public int CommandPeriod { get; set; }
        public string PeriodName { get; set; }
    }
}
