namespace Jalsavan.Sdk
{
    /// <summary>
    /// 计算状态
    /// </summary>
    public enum CalculateStatus
    {
        /// <summary>
        /// 计算成功
        /// </summary>
        Success,
        /// <summary>
        /// 计算失败
        /// </summary>
        Failed,
        /// <summary>
        /// 正在计算中
        /// </summary>
        Calculating
    }
}
