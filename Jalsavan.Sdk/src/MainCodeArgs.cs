using Flight.Base;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 主合约参数
    /// </summary>
    public class MainCodeArgs
    {
        /// <summary>
        /// 新合约
        /// </summary>
        public Code_F newCode { get; set; }

        /// <summary>
        /// 新合约持仓
        /// </summary>
        public PositionInfo newPositionInfo { get; set; } = null;
        /// <summary>
        /// 是否发送主合约改变给其他窗口
        /// </summary>
        public bool IsNeedSendParent { get; set; } = true;
        /// <summary>
        /// 是否持仓合约设置
        /// </summary>
        public bool IsQryPosSet { get; set; } = false;
        /// <summary>
        /// 强制跳过校验
        /// </summary>
        public bool ForceSkip { get; set; }
    }
}
