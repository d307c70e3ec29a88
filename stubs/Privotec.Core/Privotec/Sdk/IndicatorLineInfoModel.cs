// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 指标的一条输出线: 名字, 颜色键, 线宽, 是否显示(1 显示)
    /// </summary>
    public class IndicatorLineInfoModel
    {
        public string LineName { get; set; }
        public string ColorKey { get; set; }
        public double LineThick { get; set; } = 1;
        public int IsSelected { get; set; } = 1;
    }
}
