namespace Jalsavan.Sdk
{
    /// <summary>
    /// 列样式类型
    /// </summary>
    public enum ColumnStyleType
    {
        /// <summary>
        /// 默认类型
        /// </summary>
        Default,
        /// <summary>
        /// 文本链接类型
        /// </summary>
        TextLink,
        /// <summary>
        /// 展示提示类型
        /// </summary>
        ShowTip,
        /// <summary>
        /// 下拉框类型
        /// </summary>
        Combox,
    }
}
