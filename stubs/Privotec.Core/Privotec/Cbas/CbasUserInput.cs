// Stand-in for the maker's framework: telemetry, which records nothing here.
namespace Privotec.Cbas
{
    /// <summary>埋点: 鼠标动作</summary>
    public enum CbasUserInput
    {
        none,
        left_click,
        left_double,
        left_roll,
        hover,
        up_roll,
        down_roll,
    }
}
