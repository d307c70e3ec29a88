// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 指标线的调色板: 序号对应一个主题画刷键
    /// </summary>
    public static class IndexedPalette
    {
        public const string KeyPrefix = "Brush.Index";

        /// <summary>
        /// 调色板的颜色数
        /// </summary>
        public const int Count = 16;

        public static string IndexToBrushKey(int index)
        {
            if (index < 0) index = 0;
            return KeyPrefix + (index % Count);
        }

        public static string IndexToBrushKey(string index)
        {
            return int.TryParse(index, out var i) ? IndexToBrushKey(i) : IndexToBrushKey(0);
        }
    }
}
