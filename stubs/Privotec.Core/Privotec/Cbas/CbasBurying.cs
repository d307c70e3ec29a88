// Stand-in for the maker's framework: telemetry, which records nothing here.
namespace Privotec.Cbas
{
    /// <summary>埋点的时机/类别</summary>
    public enum CbasBurying
    {
        Default = 0,
        None,
        Null,
        Window,
        AfterWindow1s,
        Block,
        OpenSecurityPage,
    }
}
