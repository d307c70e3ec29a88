// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 网页回调所属的业务
    /// </summary>
    public enum WebCallBackBusinessKey
    {
        Level2Pay,
        Level2PaidResult,
        CMERealtime,
    }
}
