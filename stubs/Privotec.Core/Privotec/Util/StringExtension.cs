// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Util
{
    public static class StringExtension
    {
        /// <summary>转为整数; 不是整数时为 0</summary>
        public static int ToInt(this string text) => int.TryParse(text, out int value) ? value : 0;

        /// <summary>
        /// 标题过长时截断并加省略号
        /// </summary>
        public static string GetLimitedTitle(this string title, int maxLength = 20)
        {
            if (string.IsNullOrEmpty(title) || title.Length <= maxLength)
            {
                return title;
            }
            return title.Substring(0, maxLength) + "…";
        }
    }
}
