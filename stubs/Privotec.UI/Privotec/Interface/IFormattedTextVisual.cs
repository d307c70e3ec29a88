// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface
{
    /// <summary>
    /// 文字图层
    /// </summary>
    public interface IFormattedTextVisual : IPaintDrawingVisual
    {
        FormattedTextDataSet DataParameter { get; set; }
    }
}
