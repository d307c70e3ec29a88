using System;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 列数值类型
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// 字符串
        /// </summary>
        String,
        /// <summary>
        /// 实际值，最小精度0.001
        /// </summary>
        Preceise,
        /// <summary>
        /// 数值，整数
        /// </summary>
        Number,
        /// <summary>
        /// 百分比，保留两位小数
        /// </summary>
        Percentage,
    }
}
