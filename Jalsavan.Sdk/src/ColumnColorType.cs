namespace Jalsavan.Sdk
{
    /// <summary>
    /// 列色彩类型
    /// </summary>
    public enum ColumnColorType
    {
        /// <summary>
        /// 自定义色彩
        /// </summary>
        Custom,
        /// <summary>
        /// 根据正负值,表示色彩
        /// </summary>
        RiseByZero,
    }
}
