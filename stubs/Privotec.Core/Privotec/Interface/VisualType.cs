// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 画布图层的种类
    /// </summary>
    public enum VisualType
    {
        Candle,
        PolyLine,
        StraightLine,
        Rect,
        Ellipse,
        Column,
        Polygon,
        FormattedText,
        Image,
        Sound,
        WaterMark,
    }
}
