
namespace Jalsavan.Sdk
{
    /// <summary>
    /// 不活跃合约应答: 交易所 -> 合约代码
    /// </summary>
    public class InactiveContractInfoRsp
    {
        public Dictionary<string, List<string>> result { get; set; }
    }
}
