// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 图表画布的图层
    /// </summary>
    public enum VisualLevelType
    {
        VolumeShade,
        Axis,
        InfoIcon,
        Area,
        Pack,
        Liglt,
        Comp,
        Volume,
        Conv,
        SplitLine,
        CrossLine,
        TitleInfo,
        TitleEmpty,
        MainIndicator,
        GuidingLine,
        Label,
        ViceIndicator,
        UtilPane,
        ChartDebugInfo,
    }
}
