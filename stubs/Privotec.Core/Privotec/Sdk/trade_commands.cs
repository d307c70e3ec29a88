// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 调起外部交易程序. 这里没有外部交易程序: 调用不成功
    /// </summary>
    public class trade_commands
    {
        public static trade_commands instance { get; } = new trade_commands();

        public bool CallStockTransaction()
        {
            return false;
        }
    }
}
